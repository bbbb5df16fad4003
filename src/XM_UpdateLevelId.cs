/// <summary>
/// Select leve id.
/// </summary>
using UnityEngine;

public class XM_UpdateLevelId : MonoBehaviour {
    
    //--------------------------------------
    //Components
    public XM_HomeBtn   myXM_HomeBtn    = null;
	
    /// <summary> OnClick -- ; </summary>
    void OnClick ()
    {
        // Object names are one-based numbers: "1" gives CurrentSelectId 0. A non-numeric name
        // throws.
        XM_Data.CurrentSelectId = int.Parse( gameObject.name ) - 1;
        myXM_HomeBtn.OnUpdateSelectLevel();
    }
}
