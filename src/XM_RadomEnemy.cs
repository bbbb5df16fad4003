/*
 * Picks one of three enemy variants at random each time the object is enabled and shows only that
 * one.
 */
using UnityEngine;

/// <summary>
/// Radom Enemy.
/// </summary>
public class XM_RadomEnemy : MonoBehaviour {
    
    // Component
    public GameObject guerilla  = null;
    public GameObject arctic    = null;
    public GameObject terror    = null;
	


    /// <summary> OnEnable -- Init; </summary>
    void OnEnable ()
    {
        // Random.Range with integer arguments excludes the upper bound, so myRandom is 0, 1 or 2,
        // each about equally likely.
        int myRandom = Random.Range(0,3);
        if ( myRandom == 0 )
        {
            XM_Utility.Activate( guerilla, true );
            XM_Utility.Activate( arctic,   false );
            XM_Utility.Activate( terror,   false );
        }
        else if( myRandom == 1 )
        {
            XM_Utility.Activate( guerilla, false );
            XM_Utility.Activate( arctic,   true  );
            XM_Utility.Activate( terror,   false );
        }
        else
        {
            XM_Utility.Activate( guerilla, false );
            XM_Utility.Activate( arctic,   false );
            XM_Utility.Activate( terror,   true  );
        }
    }
	
}
