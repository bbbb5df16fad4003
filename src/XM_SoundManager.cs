/*
 * Keeps one persistent sound manager and plays one-shot 2D or 3D effects. Each effect spawns a
 * child object with its own AudioSource, starts after a delay and is destroyed once the clip has
 * had time to finish. The static volume and mute flags are shared with other scripts that read
 * them directly.
 */
using UnityEngine;

/// <summary>
/// 游戏声音管理
/// </summary>
public class XM_SoundManager : MonoBehaviour {

    public static XM_SoundManager Instance;
    public static float SoundVolume = 1f;

    public static bool isMuteFXSound_b  = false;        //静音，音效开关
    public static bool isMuteMusic_b    = false;        //静音，音乐开关
    [HideInInspector]public string n;   // 记录应用名字

    void Awake()
    {
        // The first instance is kept across scene loads, and any later copy destroys its own
        // GameObject, so Instance keeps pointing at the first one.
        if (Instance == null)
        {

            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
        n = Application.bundleIdentifier;
    }







	#region 游戏音效相关
		

    /// <summary> 3D音效 </summary>
    public void Play3DSound( Vector3 pos, AudioClip sound, float soundVolume = 1f, float delay = 0f )
    {
        if ( isMuteFXSound_b ) { return;/*声音静音*/ }

        GameObject soundObj = new GameObject("3DSound");    //创建一个新的物体

        soundObj.transform.position = pos;                  //设置坐标
        soundObj.transform.parent   = gameObject.transform; //设置父物体

        AudioSource audioSource     = soundObj.AddComponent<AudioSource>();
        audioSource.clip            = sound;                //声音剪辑
        // A spatial blend of 1 makes the clip fully 3D, with its volume falling off with distance
        // between minDistance 10 and maxDistance 50.
        audioSource.spatialBlend    = 1f;                   //空间量 设置为3D
        audioSource.minDistance     = 10.0f;                //衰减：最近
        audioSource.maxDistance     = 50.0f;                //衰减：最远
        audioSource.volume          = soundVolume;          //音量调节

        float duration = sound.length;                      //剪辑的声音长度

        //--延时设置
        //----播放声音
        vp_Timer.Handle Timer = new vp_Timer.Handle();
        // Both timers fire after the same delay. The first starts playback and the second destroys
        // the object duration seconds later. For example, with a delay of 0.5 and a 2 second clip,
        // the sound plays from 0.5 seconds and the object is removed at 2.5 seconds.
        vp_Timer.In( delay, delegate () 
        {   
            Timer.Cancel(); 
            audioSource.Play();
        }, Timer);

        //----创建后指定时长删除
        vp_Timer.Handle Timer2 = new vp_Timer.Handle();
        vp_Timer.In( delay, delegate () 
        {   
            Timer2.Cancel(); 
            Destroy( soundObj, duration );              //指定时长后删除
        }, Timer2);
    }

    /// <summary> 2D音效 </summary>
    public void Play2DSound( AudioClip sound, float soundVolume = 1f, float delay = 0f )
    {
        // When effects are muted, nothing is created, so no object or timer is left behind.
        if ( isMuteFXSound_b ) { return;/*声音静音*/ }

        GameObject soundObj = new GameObject("2DSound");    //创建一个新的物体

        soundObj.transform.parent   = gameObject.transform; //设置父物体

        AudioSource audioSource     = soundObj.AddComponent<AudioSource>();
        audioSource.clip            = sound;                //声音剪辑
        audioSource.volume          = soundVolume;          //音量调节
        
        float duration = sound.length;                      //剪辑的声音长度

        //--延时设置
        //----播放声音
        vp_Timer.Handle Timer = new vp_Timer.Handle();
        vp_Timer.In( delay, delegate () 
        {   
            Timer.Cancel(); 
            audioSource.Play();
        }, Timer);

        //----创建后指定时长删除
        vp_Timer.Handle Timer2 = new vp_Timer.Handle();
        vp_Timer.In( delay, delegate () 
        {   
            Timer2.Cancel(); 
            Destroy( soundObj, duration );              //指定时长后删除
        }, Timer2);
    }



	#endregion

	
}
