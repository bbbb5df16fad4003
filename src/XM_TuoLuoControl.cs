using UnityEngine;

/// <summary>
/// TuoLuo Control.
/// </summary>
public class XM_TuoLuoControl : MonoBehaviour {
	
    /// <summary> 彻底转动后的动画事件; </summary>
    void OnRotateTuoLuo()   //SendMessage in Animation Event.
    {
    }
}
