/*
 * Deactivates its own game object through XM_Utility.Activate.
 */
using UnityEngine;

public class ObjDisable : MonoBehaviour {

    public void DisableObj()
    {
        XM_Utility.Activate(gameObject, false);
    }
}
