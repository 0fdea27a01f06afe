// Stand-in for the game engine's audio as plain state: AudioSource, AudioClip, AudioListener; a
// sound heard is printed.
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        /// <summary>A source of an instantiated prefab that plays as it comes (the host's scenes set it).</summary>
        public bool playOnAwake { get; set; }
        bool m_Playing;
        double m_End;

        /// <summary>A clip plays for its length; a looping one until stopped.</summary>
        public bool isPlaying { get { return m_Playing && (loop || Time.s_Time < m_End); } }

        public void Play()
        {
            m_Playing = clip != null;
            m_End = m_Playing ? Time.s_Time + clip.length : 0;
        }

        public void Stop() { m_Playing = false; }
        public void Pause() { m_Playing = false; }
        /// <summary>A sound heard is printed, as the host cannot play it.</summary>
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            if (clip != null && volume * volumeScale * AudioListener.volume > 0) EnginePlayer.Log("[Sound] " + clip.name);
        }
    }

    public sealed class AudioClip : Object
    {
        internal AudioClip() { }

        public float length { get; internal set; }
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }
}
