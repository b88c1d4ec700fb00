/*
 * Wraps one AudioSource of the AudioManager. Play copies every setting of the asset onto the
 * source and starts it. Claimed and looping are read live from the source, never stored.
 */
using UnityEngine;

namespace Utils
{
    /// <summary>
    /// One AudioSource of the AudioManager; it is claimed while it plays.
    /// </summary>
    public class AudioChannel
    {
        public AudioChannel(AudioSource source)
        {
            Source = source;
        }

        public AudioSource Source
        {
            get; private set;
        }

        /// <summary>
        /// The asset played last; it stays set after the sound ends.
        /// </summary>
        public AudioAsset Asset
        {
            get; private set;
        }

        public bool IsClaimed
        {
            // A channel becomes free again as soon as its source stops, whether a one-shot clip
            // ends or Stop is called. Asset keeps the old value.
            get { return Source.isPlaying; }
        }

        public bool Loop
        {
            get { return Source.loop; }
        }

        public float Volume
        {
            get { return Source.volume; }
            set { Source.volume = value; }
        }

        public void Play(AudioAsset asset, bool loop)
        {
            Asset = asset;
            Source.clip = asset.AudioClip;
            Source.outputAudioMixerGroup = asset.AudioMixerGroup;
            Source.volume = asset.Volume;
            Source.pitch = asset.Pitch;
            Source.panStereo = asset.StereoPan;
            Source.spatialBlend = asset.SpatialBlend;
            Source.reverbZoneMix = asset.ReverbZoneMix;
            // Looping comes from the caller, not from the asset.
            Source.loop = loop;
            Source.Play();
        }

        public void Stop()
        {
            Source.Stop();
        }
    }
}
