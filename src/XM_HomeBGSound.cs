/*
 * Plays the home background music at the shared sound volume 1.5 seconds after Start, unless music
 * is muted then.
 */
using UnityEngine;

public class XM_HomeBGSound : MonoBehaviour
{

    public AudioSource BGMusicAudioSource;

    void Awake()
    {

    }

    void Start()
    {

        if (!XM_SoundManager.isMuteMusic_b)


        {
            BGMusicAudioSource.volume = XM_SoundManager.SoundVolume;

            Invoke("PlayBGMusic", 1.5f);

        }

    }

    void PlayBGMusic()
    {
        BGMusicAudioSource.Play();
    }
}
