/*
 * Starts background music two seconds after Start, then every four seconds, while music is not
 * muted, picks a random clip and plays it at a volume taken from XM_SoundManager.
 */
using UnityEngine;
using System.Collections;

public class XM_LevelBGSound : MonoBehaviour
{
    public AudioSource BGMusicAudioSource;
    public AudioClip[] LevelBGSounds;

    private void Start()
    {
        Invoke("PlayMusic", 2);
        
    }

    private void PlayMusic()
    {
        StartCoroutine("PlayLevelBGMusic");
    }

    private IEnumerator PlayLevelBGMusic()
    {
        // The mute flag is checked only between passes; once it is true the coroutine ends and
        // this script does not start music again.
        while (XM_SoundManager.isMuteMusic_b == false)
        {
            if (LevelBGSounds != null && LevelBGSounds.Length > 0)
            {
                int randomIndex = UnityEngine.Random.Range(0, LevelBGSounds.Length);
                BGMusicAudioSource.clip = LevelBGSounds[randomIndex];
                if (XM_SoundManager.SoundVolume > 0.5f)
                {
                    // Example: at volume 0.8 the clip plays somewhere from 0.6 to 0.8; at 0.5 or
                    // lower the volume is used as it is.
                    BGMusicAudioSource.volume = UnityEngine.Random.Range(XM_SoundManager.SoundVolume - 0.2f, XM_SoundManager.SoundVolume);
                }
                else {
                    BGMusicAudioSource.volume = XM_SoundManager.SoundVolume;
                }

                BGMusicAudioSource.loop = false;
                BGMusicAudioSource.Play();
            }

            // Each pass calls Play again after 4 seconds, so a clip longer than that is cut off
            // and replaced.
            yield return new WaitForSeconds(4);
        }
    }

}
