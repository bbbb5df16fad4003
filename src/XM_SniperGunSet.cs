/*
 * Entry points around shooting and reloading. They leave the zoomed views when firing and restore
 * them afterwards through XM_GameControl.Instance, gated on the shared sniper flag.
 */
using UnityEngine;

/// <summary>
/// 狙击枪状态设置
/// </summary>
public class XM_SniperGunSet : MonoBehaviour {

    /// <summary>
    /// 开枪时
    /// - 1.扳机按下时退出狙击枪的瞄准视角
    /// </summary>
	public void OnShootQuitZoomView()
    {
        // The zoom button is disabled on every shot, even when no zoom view is open.
        XM_GameControl.Instance.DisableZoomBtn();
        if ( XM_Data.isSniperGunNow_b  &&  XM_Data.isInCameraZoomView )
        {
            XM_GameControl.Instance.QuitCameraZoomView();
        }
    }

    /// <summary>
    /// 开枪后
    /// </summary>
    public void AfterShootEnterZoomView()
    {
        XM_GameControl.Instance.EnableZoomBtn();
         if ( XM_Data.isSniperGunNow_b  &&  XM_GameControl.Instance.AfterShootReturnToZoomView )
        {
            // The camera zoom is entered first and the scope view 0.2 seconds later through
            // Invoke. Invoke finds EnterSniperZoomView by its name, so renaming that method breaks
            // this path.
            EnterCameraZoomView();

            Invoke("EnterSniperZoomView", 0.2f );
        }
    }

    /// <summary>
    /// 换弹后
    /// </summary>
    public void AfterReloadEnterZoomView()
    {
        XM_GameControl.Instance.EnableZoomBtn();
         // Same sequence as after a shot, gated on the separate after-reload setting.
         if ( XM_Data.isSniperGunNow_b  &&  XM_GameControl.Instance.AfterReloadReturnToZoomView )
        {
            EnterCameraZoomView();

            Invoke("EnterSniperZoomView", 0.2f );
        }
    }

    /// <summary>
    /// 不能放大和缩小
    /// </summary>
    public void CanNotZoom()
    {
        XM_GameControl.Instance.DisableZoomBtn();
    }



    /// <summary>
    /// 进入相机放大视角
    /// </summary>
    void EnterCameraZoomView ()
    {
        XM_GameControl.Instance.EnterCameraZoomView(); 
    }

    /// <summary>
    /// 进入狙击枪的瞄准镜视角
    /// </summary>
    void EnterSniperZoomView()
    {
        XM_GameControl.Instance.EnterSniperZoomView();
    }
}
