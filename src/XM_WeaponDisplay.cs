/*
 * When the object carrying this script is enabled and its name matches one of eleven names, that
 * weapon model is activated and the other ten are deactivated. What was visible before does not
 * matter. These names use a number prefix with no underscore, unlike the names XM_SelectGun
 * checks. A name that matches none changes nothing.
 */
using UnityEngine;

public class XM_WeaponDisplay : MonoBehaviour {

    //============================================
    //--Weapons
    //The First Page
    public GameObject Deagle	        = null;
    public GameObject AK47		        = null;
    public GameObject M4A1				= null;
	//The Second Page
	public GameObject MAC10	            = null;
	public GameObject P90 	            = null;
	public GameObject AUG 	            = null;
	//The Third Page
    public GameObject MP5 		        = null;
	public GameObject M3 	            = null;
	public GameObject SG552             = null;
	//The Fourth Page
    public GameObject AWP				= null;
	public GameObject Grenade 			= null;

    //============================================

    /// <summary> 按物体名显示对应的武器; </summary>
    void OnEnable ()
    {
        ///--The First Page
        if ( gameObject.name == "1Deagle" )
        {
            // 1Deagle shows Deagle alone, and the same pattern repeats in each branch with only
            // the true argument moving.
            XM_Utility.Activate(Deagle,true); 
            XM_Utility.Activate(AK47,false); 
            XM_Utility.Activate(M4A1,false);
			XM_Utility.Activate(MAC10,false);
			XM_Utility.Activate(P90,false);
			XM_Utility.Activate(AUG,false);
			XM_Utility.Activate(MP5,false);
			XM_Utility.Activate(M3,false);
			XM_Utility.Activate(SG552,false);
			XM_Utility.Activate(AWP,false);
			XM_Utility.Activate(Grenade,false);
        }
        if ( gameObject.name == "2AK47" )
        {
             XM_Utility.Activate(Deagle,false); 
            XM_Utility.Activate(AK47,true); 
            XM_Utility.Activate(M4A1,false);
			XM_Utility.Activate(MAC10,false);
			XM_Utility.Activate(P90,false);
			XM_Utility.Activate(AUG,false);
			XM_Utility.Activate(MP5,false);
			XM_Utility.Activate(M3,false);
			XM_Utility.Activate(SG552,false);
			XM_Utility.Activate(AWP,false);
			XM_Utility.Activate(Grenade,false);
        }
        // 3M4A1 shows the M4A1 model only. This script changes visibility and sets no selection
        // state in XM_Data.
        if ( gameObject.name == "3M4A1" )
        {
             XM_Utility.Activate(Deagle,false); 
            XM_Utility.Activate(AK47,false); 
            XM_Utility.Activate(M4A1,true);
			XM_Utility.Activate(MAC10,false);
			XM_Utility.Activate(P90,false);
			XM_Utility.Activate(AUG,false);
			XM_Utility.Activate(MP5,false);
			XM_Utility.Activate(M3,false);
			XM_Utility.Activate(SG552,false);
			XM_Utility.Activate(AWP,false);
			XM_Utility.Activate(Grenade,false);
        }

		///--The Second Page
        if ( gameObject.name == "4MAC10" )
        {
            XM_Utility.Activate(Deagle,false); 
            XM_Utility.Activate(AK47,false); 
            XM_Utility.Activate(M4A1,false);
			XM_Utility.Activate(MAC10,true);
			XM_Utility.Activate(P90,false);
			XM_Utility.Activate(AUG,false);
			XM_Utility.Activate(MP5,false);
			XM_Utility.Activate(M3,false);
			XM_Utility.Activate(SG552,false);
			XM_Utility.Activate(AWP,false);
			XM_Utility.Activate(Grenade,false);
        }
        // For example, enabling an object named 5P90 leaves P90 as the only active model of the
        // eleven.
        if ( gameObject.name == "5P90" )
        {
            XM_Utility.Activate(Deagle,false); 
            XM_Utility.Activate(AK47,false); 
            XM_Utility.Activate(M4A1,false);
			XM_Utility.Activate(MAC10,false);
			XM_Utility.Activate(P90,true);
			XM_Utility.Activate(AUG,false);
			XM_Utility.Activate(MP5,false);
			XM_Utility.Activate(M3,false);
			XM_Utility.Activate(SG552,false);
			XM_Utility.Activate(AWP,false);
			XM_Utility.Activate(Grenade,false);
        }
        // 6AUG closes the second group. No branch returns early, so all eleven checks run on every
        // enable.
        if ( gameObject.name == "6AUG" )
        {
             XM_Utility.Activate(Deagle,false); 
            XM_Utility.Activate(AK47,false); 
            XM_Utility.Activate(M4A1,false);
			XM_Utility.Activate(MAC10,false);
			XM_Utility.Activate(P90,false);
			XM_Utility.Activate(AUG,true);
			XM_Utility.Activate(MP5,false);
			XM_Utility.Activate(M3,false);
			XM_Utility.Activate(SG552,false);
			XM_Utility.Activate(AWP,false);
			XM_Utility.Activate(Grenade,false);
        }

		///--The Third Page
        if ( gameObject.name == "7MP5" )
        {
            XM_Utility.Activate(Deagle,false); 
            XM_Utility.Activate(AK47,false); 
            XM_Utility.Activate(M4A1,false);
			XM_Utility.Activate(MAC10,false);
			XM_Utility.Activate(P90,false);
			XM_Utility.Activate(AUG,false);
			XM_Utility.Activate(MP5,true);
			XM_Utility.Activate(M3,false);
			XM_Utility.Activate(SG552,false);
			XM_Utility.Activate(AWP,false);
			XM_Utility.Activate(Grenade,false);
        }
        // For 8M3 the true flag sits on M3, the eighth field, matching its prefix.
        if ( gameObject.name == "8M3" )
        {
            XM_Utility.Activate(Deagle,false); 
            XM_Utility.Activate(AK47,false); 
            XM_Utility.Activate(M4A1,false);
			XM_Utility.Activate(MAC10,false);
			XM_Utility.Activate(P90,false);
			XM_Utility.Activate(AUG,false);
			XM_Utility.Activate(MP5,false);
			XM_Utility.Activate(M3,true);
			XM_Utility.Activate(SG552,false);
			XM_Utility.Activate(AWP,false);
			XM_Utility.Activate(Grenade,false);
        }
        if ( gameObject.name == "9SG552" )
        {
             XM_Utility.Activate(Deagle,false); 
            XM_Utility.Activate(AK47,false); 
            XM_Utility.Activate(M4A1,false);
			XM_Utility.Activate(MAC10,false);
			XM_Utility.Activate(P90,false);
			XM_Utility.Activate(AUG,false);
			XM_Utility.Activate(MP5,false);
			XM_Utility.Activate(M3,false);
			XM_Utility.Activate(SG552,true);
			XM_Utility.Activate(AWP,false);
			XM_Utility.Activate(Grenade,false);
        }

		///--The Fourth Page
		if ( gameObject.name == "10AWP" )
        {
             XM_Utility.Activate(Deagle,false); 
            XM_Utility.Activate(AK47,false); 
            XM_Utility.Activate(M4A1,false);
			XM_Utility.Activate(MAC10,false);
			XM_Utility.Activate(P90,false);
			XM_Utility.Activate(AUG,false);
			XM_Utility.Activate(MP5,false);
			XM_Utility.Activate(M3,false);
			XM_Utility.Activate(SG552,false);
			XM_Utility.Activate(AWP,true);
			XM_Utility.Activate(Grenade,false);
        }
		// 11Grenade is the last name checked. Any other name, such as 12Anything, leaves all
		// eleven models as they were.
		if ( gameObject.name == "11Grenade" )
        {
             XM_Utility.Activate(Deagle,false); 
            XM_Utility.Activate(AK47,false); 
            XM_Utility.Activate(M4A1,false);
			XM_Utility.Activate(MAC10,false);
			XM_Utility.Activate(P90,false);
			XM_Utility.Activate(AUG,false);
			XM_Utility.Activate(MP5,false);
			XM_Utility.Activate(M3,false);
			XM_Utility.Activate(SG552,false);
			XM_Utility.Activate(AWP,false);
			XM_Utility.Activate(Grenade,true);
        }
    }


}
