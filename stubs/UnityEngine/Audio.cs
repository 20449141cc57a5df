// Stand-in for the Unity engine: audio (plain: holds what is set, plays nothing audible).
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; set; }
    }

    public sealed class AudioSource : Behaviour
    {
        bool m_Playing;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool isPlaying { get { return m_Playing && clip != null; } }
        public void Play() { m_Playing = true; }
        public void PlayOneShot(AudioClip clip) { }
        public void Stop() { m_Playing = false; }
    }
}
