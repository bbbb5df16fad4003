// Stand-in for the engine's API: AudioClip and AudioSource. No sound is made.

namespace UnityEngine
{
    /// <summary> A sound asset; its length is samples / frequency seconds. </summary>
    public sealed class AudioClip : Object
    {
        AudioClip() { }
        int samples, frequency;
        public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, frequency = frequency };
        }
    }

    /// <summary> Plays nothing; isPlaying is true from Play until Stop (while the source is active and enabled). </summary>
    public sealed class AudioSource : Behaviour
    {
        bool m_Playing;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public float spatialBlend { get; set; }
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public bool isPlaying { get { return m_Playing && isActiveAndEnabled; } }

        public void Play()
        {
            if (!isActiveAndEnabled)
            {
                Debug.LogWarning("Can not play a disabled audio source");
                return;
            }
            m_Playing = true;
        }
        public void Stop() { m_Playing = false; }
    }
}
