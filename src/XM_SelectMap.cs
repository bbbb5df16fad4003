/*
 * Sets XM_Data.CurrentSelectedMap from this object's name when it is enabled. A name outside the
 * three listed leaves the selection unchanged.
 */
using UnityEngine;

/// <summary>
/// 用于记录玩家所选地图
/// </summary>
public class XM_SelectMap : MonoBehaviour {

	void OnEnable ()
    {
        if ( gameObject.name == "01_DustWall" )
        { XM_Data.CurrentSelectedMap = XM_Data.MyMap.DustWall; }

        if ( gameObject.name == "02_IceWall" )
        { XM_Data.CurrentSelectedMap = XM_Data.MyMap.IceWall; }

        if ( gameObject.name == "03_HunterWall" )
        { XM_Data.CurrentSelectedMap = XM_Data.MyMap.HunterWall; }
    }  
}
