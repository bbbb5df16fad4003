using UnityEngine;
using System.Collections;

/// <summary>
/// Set time to destroy.
/// </summary>
public class XM_SurfaceFXDestroy : MonoBehaviour {
	

    /// <summary> OnEnable -- ; </summary>
    void OnEnable ()
    {
        // Each enable starts a new 3-second countdown to destruction.
        StartCoroutine( SetTimeToDestroy() );
    }

    /// <summary> 3s后 Destory this; </summary>
    IEnumerator SetTimeToDestroy()
    {
        yield return new WaitForSeconds(3);
        XM_Utility.Destroy( gameObject );
    }
}
