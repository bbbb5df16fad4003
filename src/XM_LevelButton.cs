/*
 * Handles a level button press: the button GameObject's name is parsed as its 1-based level number
 * and checked against the selected map's Max level in XM_Data. An allowed level plays the selected
 * sound and updates Last and Current, which XM_MapLevelSelect.LevelSelected later reads to move
 * the highlight. Only HunterWall and DustWall are handled; for other maps a press does nothing.
 */
using UnityEngine;

public class XM_LevelButton : MonoBehaviour
{
    public AudioClip selectedSound;
    public AudioClip warningSound;

    private XM_SoundManager myXM_SoundManager;


    void Awake()
    {
        myXM_SoundManager = GameObject.FindGameObjectWithTag("XM_SoundManager").GetComponent<XM_SoundManager>();
    }

    /// <summary>
    /// A level at or below the map's Max moves Current into Last and makes the button's number
    /// Current. A higher, locked level only plays the warning sound and changes no data.
    /// </summary>
    public void ChangeLevelIndex()
    {
        //按下的是第几个LevelButton
        if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.HunterWall)
        {
            // int.Parse throws a FormatException when the name is not an integer, so each button
            // must be named by its level number alone, such as 3.
            if (int.Parse(gameObject.name) <= XM_Data.HunterWall_MaxLevelCount)
            {
                if (myXM_SoundManager != null)
                {
                    myXM_SoundManager.Play2DSound(selectedSound, XM_SoundManager.SoundVolume * 0.5f, 0);
                }

                // Example: with Current 2 and Max 5, pressing button 4 leaves Last 2 and Current
                // 4; pressing button 6 changes nothing and plays the warning sound.
                XM_Data.HunterWall_LastLevelCount = XM_Data.HunterWall_CurrentLevelCount;
                XM_Data.HunterWall_CurrentLevelCount = int.Parse(gameObject.name);
            }
            else {
                if (myXM_SoundManager != null)
                {
                    myXM_SoundManager.Play2DSound(warningSound, XM_SoundManager.SoundVolume * 0.5f, 0);
                }
            }

        }

        // A plain if rather than else if; only one branch can run, because the selected map holds
        // one value.
        if (XM_Data.CurrentSelectedMap == XM_Data.MyMap.DustWall)
        {
            if (int.Parse(gameObject.name) <= XM_Data.DustWall_MaxLevelCount)
            {
                if (myXM_SoundManager != null)
                {
                    myXM_SoundManager.Play2DSound(selectedSound, XM_SoundManager.SoundVolume * 0.5f, 0);
                }

                XM_Data.DustWall_LastLevelCount = XM_Data.DustWall_CurrentLevelCount;
                XM_Data.DustWall_CurrentLevelCount = int.Parse(gameObject.name);
            }
            else
            {
                if (myXM_SoundManager != null)
                {
                    myXM_SoundManager.Play2DSound(warningSound, XM_SoundManager.SoundVolume * 0.5f, 0);
                }
            }

        }
    }
}
