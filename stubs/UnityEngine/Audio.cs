// Stand-in for Unity's AudioClip, AudioSource and AudioListener (nothing is heard; playback is timed from Time).
using UnityEngine.Audio;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        AudioClip()
        {
        }

        public int samples { get; private set; }
        public int frequency { get; private set; }

        /// <summary>Seconds: samples / frequency.</summary>
        public float length
        {
            get { return frequency > 0 ? (float)samples / frequency : 0f; }
        }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, frequency = frequency };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public AudioMixerGroup outputAudioMixerGroup;
        public float volume = 1f;
        public float pitch = 1f;
        public float panStereo;
        public float spatialBlend;
        public float reverbZoneMix = 1f;
        public bool loop;
        public bool playOnAwake = true;

        [System.NonSerialized] AudioClip played;
        [System.NonSerialized] float startTime;

        /// <summary>From Play until Stop, disabling, a change of clip, or the clip's end (unscaled time times pitch) unless it loops.</summary>
        public bool isPlaying
        {
            get { return played != null && played == clip && isActiveAndEnabled && (loop || (Time.unscaledTime - startTime) * Mathf.Abs(pitch) < clip.length); }
        }

        public void Play()
        {
            played = clip;
            startTime = Time.unscaledTime;
        }

        public void Stop()
        {
            played = null;
        }

        void OnEnable()
        {
            if (playOnAwake)
            {
                Play();
            }
        }

        void OnDisable()
        {
            played = null;
        }
    }

    public class AudioListener : Behaviour
    {
        /// <summary>Master volume, 0 to 1.</summary>
        public static float volume = 1f;
    }

    /// <summary>Puts the engine parts' static state back on EngineHost.Reset.</summary>
    internal static class PartsReset
    {
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Init()
        {
            Lifecycle.Resetting += () =>
            {
                AudioListener.volume = 1f;
                RenderTexture.active = null;
            };
        }
    }
}
