/*
 * Drives the HunterWall level selection screen. One array holds a selection highlight per level
 * and the other a lock sprite per level, both indexed by level number minus 1. Choosing the level
 * mode resets the selection to the highest unlocked level and marks levels up to Max as open and
 * the rest as locked. LevelSelected then moves the highlight after XM_LevelButton has updated Last
 * and Current.
 */
using UnityEngine;

public class XM_MapLevelSelect : MonoBehaviour
{
    public GameObject[] LevelSelectedTexture;
    public GameObject[] LevelLockedTexture;

    public AudioClip selectedSound;
    public AudioClip buttonSound;

    private XM_SoundManager xm_SoundManager;
    /// <summary>
    /// The manager is looked up by tag once and cached; Unity's null check repeats the lookup after
    /// the cached manager is destroyed.
    /// </summary>
    public XM_SoundManager XM_SoundManager
    {
        get
        {
            if (xm_SoundManager == null)
            {
                xm_SoundManager = GameObject.FindGameObjectWithTag("XM_SoundManager").GetComponent<XM_SoundManager>();
            }
            return xm_SoundManager;
        }
    }

    public void HunterWall_LevelMode_Selected()
    {
        if (XM_SoundManager)
        {
            XM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume);
        }
        ResetLevelSelectedStatus();

        // Example: with Max 3 and 5 lock sprites, indices 0 to 2 get the open sprite and 3 and 4
        // the locked one; Max must not exceed the array length.
        for (int i = 0; i < XM_Data.HunterWall_MaxLevelCount; i++)
        {
            LevelLockedTexture[i].GetComponent<UISprite>().spriteName = "move";
        }
        for (int j = XM_Data.HunterWall_MaxLevelCount; j < LevelLockedTexture.Length; j++)
        {
            LevelLockedTexture[j].GetComponent<UISprite>().spriteName = "move_lock";
        }
    }

    public void HunterWall_DeadMode_Selected()
    {
        if (XM_SoundManager)
        {
            XM_SoundManager.Play2DSound(buttonSound, XM_SoundManager.SoundVolume);
        }
    }

    public void OnLevelSelected()
    {
        
    }

    public void LevelSelected()
    {
        if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.HunterWall)
        {
            // Last is turned off before Current is turned on, so choosing the level already shown,
            // where Last equals Current, keeps it highlighted.
            XM_Utility.Activate(LevelSelectedTexture[XM_Data.HunterWall_LastLevelCount - 1], false);
            XM_Utility.Activate(LevelSelectedTexture[XM_Data.HunterWall_CurrentLevelCount - 1], true);
        }
    }
    public void ResetLevelSelectedStatus()
    {
        //重置为：生化模式下地图选择状态
        if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.HunterWall)
        {
            for (int i = 0; i < LevelSelectedTexture.Length; i++)
            {
                XM_Utility.Activate(LevelSelectedTexture[i], false);
            }
            XM_Utility.Activate(LevelSelectedTexture[XM_Data.HunterWall_MaxLevelCount - 1], true);
            // Setting Current and Last both to Max means the next LevelSelected turns off and then
            // back on the highlight just shown.
            XM_Data.HunterWall_CurrentLevelCount = XM_Data.HunterWall_LastLevelCount = XM_Data.HunterWall_MaxLevelCount;
        }

    }



}
