/// <summary>
/// HomeLobbyMusic Here
/// </summary>
using UnityEngine;

/// <summary>
/// Starts the lobby background music 1.5 seconds after the scene starts, at the shared volume,
/// unless music is muted.
/// </summary>
public class XM_HomeMusicManager : MonoBehaviour {
    //================================================================
    public AudioSource BGMusicAudioSource       = null;
    //================================================================

    /// <summary> Start -- ; </summary>
    void Start () {
        if (!XM_SoundManager.isMuteMusic_b)
        {
            BGMusicAudioSource.volume = XM_SoundManager.SoundVolume; 
            // Invoke finds PlayBGMusic by its name, so renaming that method stops the music
            // without any error.
            Invoke("PlayBGMusic", 1.5f);
        }
	}

    /// <summary> PlayBGMusic -- ; </summary>
    void PlayBGMusic()
    {
        BGMusicAudioSource.Play();
    }

	
}
