/*
 * Records which item is selected by matching the name of the enabled object to an entry of
 * XM_Data.MyGun, each time that object becomes active.
 */
using UnityEngine;

/// <summary>
/// When selet a gun, Attach this script.
/// </summary>
public class XM_SelectGun : MonoBehaviour {

	void OnEnable ()
    {
        // Names are compared exactly, with case. The checks are separate ifs, but since every name
        // differs, at most one matches, and a name that matches none leaves CurrentSelectedGun
        // unchanged.
        if ( gameObject.name == "00_BodyArmor" )
        { XM_Data.CurrentSelectedGun = XM_Data.MyGun.BodyArmor; }

        if ( gameObject.name == "01_Deagle" )
        { XM_Data.CurrentSelectedGun = XM_Data.MyGun.Deagle; }

        if ( gameObject.name == "02_AK47" )
        { XM_Data.CurrentSelectedGun = XM_Data.MyGun.AK47; }

        if ( gameObject.name == "03_M4A1" )
        { XM_Data.CurrentSelectedGun = XM_Data.MyGun.M4A1; }

        if ( gameObject.name == "04_MAC10" )
        { XM_Data.CurrentSelectedGun = XM_Data.MyGun.MAC10; }

        if ( gameObject.name == "05_P90" )
        { XM_Data.CurrentSelectedGun = XM_Data.MyGun.P90; }

        if ( gameObject.name == "06_AUG" )
        { XM_Data.CurrentSelectedGun = XM_Data.MyGun.AUG; }

        if ( gameObject.name == "07_MP5" )
        { XM_Data.CurrentSelectedGun = XM_Data.MyGun.MP5; }

        if ( gameObject.name == "08_M3" )
        { XM_Data.CurrentSelectedGun = XM_Data.MyGun.M3; }

        if ( gameObject.name == "09_SG552" )
        { XM_Data.CurrentSelectedGun = XM_Data.MyGun.SG552; }

        if ( gameObject.name == "10_AWP" )
        { XM_Data.CurrentSelectedGun = XM_Data.MyGun.AWP; }

        // 11_Grenade is the last mapping. A new item needs both a MyGun entry and a matching
        // object name here.
        if ( gameObject.name == "11_Grenade" )
        { XM_Data.CurrentSelectedGun = XM_Data.MyGun.Grenade; }
    }  
}
