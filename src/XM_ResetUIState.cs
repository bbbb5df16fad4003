/*
 * Records a GameObject's enabled flag, transform and UISprite alpha when it starts, and restores
 * them each time it is disabled, so it reappears in its first state.
 */
using UnityEngine;

// 此类功能：解决UI对象重新出现，状态没有重置问题。
public class XM_ResetUIState : MonoBehaviour
{
    // 如使用此脚本，请将UI对象“UISprite”拖到Inspector面板“XM_ResetUIState”上。
    // 如之前无UISprite则添加。
    bool isEnable_b;  //isEnable_b - 因为对象开关，对象不重新显示，但会有渲染，导致贴花渲染出问题。
    Vector3 initalPos;
    Vector3 initalScale;
    Quaternion initalRotation;
    float alphaValue;//动态生成血迹时原始为全黑，添加此变量，因为要使血迹降低透明度，将拖拽血迹显示残缺时的初始化alpha值为0.45f
                     // 使用时，在血迹显示动画剪辑末帧，手动输入动画结果关键帧的值。
    void Start()
    {
        // Here enabled refers to this script component, not to the GameObject.
        if (enabled)   // 把对象当前状态暂存，
        {
            isEnable_b = true;
        }
        else
        {
            isEnable_b = false;
        }

        initalPos = transform.position;
        initalScale = transform.localScale;
        initalRotation = transform.localRotation;

        if (gameObject.GetComponent<UISprite>())
        {
            // Kept so a sprite faded by an animation gets its first alpha back when disabled.
            alphaValue = gameObject.GetComponent<UISprite>().alpha;
        }

    }


    void OnDisable()
    {
        // Sets the active state to the stored flag, then restores the world position, local scale,
        // local rotation and alpha.
        gameObject.SetActive(isEnable_b);   // 对象已经被禁用后，重新变为活动状态，用暂存状态显示
        gameObject.transform.position = initalPos;
        gameObject.transform.localScale = initalScale;
        gameObject.transform.localRotation = initalRotation;

        if (gameObject.GetComponent<UISprite>())
        {
            gameObject.GetComponent<UISprite>().alpha = alphaValue;
        }
    }


}
