/*
 * Swaps the HUD between normal and sniper controls as the sniper weapon is enabled or disabled,
 * and keeps the shared isSniperGunNow_b flag in step.
 */
using UnityEngine;

/// <summary>
/// 任何时候进入或退出狙击镜视角
/// </summary>
public class XM_SniperGun : MonoBehaviour {
    //===========================================\\
    //         Components
    //===========================================\\
    public GameObject ZoomButton            = null;             //--放大镜按钮
    public GameObject SniperGunAttackButton = null;             //--狙击枪的攻击按钮，用在瞄准镜的开火按钮
    public GameObject AttackButton          = null;

    //===========================================\\
    //         游戏控制脚本
    //===========================================\\
    public XM_GameControl myXM_GameControl  = null;             //--游戏控制脚本



    /// <summary>
    /// 打开狙击枪时，切换UI
    /// </summary>
	void OnEnable ()
    {
        XM_Data.isSniperGunNow_b = true;
        ZoomButton.SetActive(true);
        // Only one attack button is visible at a time, and OnDisable reverses these three calls.
        AttackButton.SetActive(false);
        SniperGunAttackButton.SetActive(true);
	}

    /// <summary>
    /// 更换武器时，切换UI，无条条件结束瞄准视角
    /// </summary>
    void OnDisable ()
    {
        XM_Data.isSniperGunNow_b = false;
        ZoomButton.SetActive(false);
        SniperGunAttackButton.SetActive(false);
        AttackButton.SetActive(true);

        // Switching weapons while scoped leaves the scope view, but only when XM_Data reports
        // being in it.
        if ( XM_Data.isInSniperZoomView )
        {
            myXM_GameControl.QuitSniperZoomView();
        }
    }    
}
