/*
 * A ScriptableObject holding one audio clip with its mixer group, category and playback settings.
 * Values are set only through the serialized fields in the Inspector and exposed to code through
 * read-only getters.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;

namespace Utils
{
    public class AudioAsset : ScriptableObject {
        [SerializeField]
        private AudioClip audioClip;
        [SerializeField]
        private AudioMixerGroup audioMixerGroup;
        [SerializeField]
        private AudioAssetType type;

        /// <summary>
        /// Range attributes bound only the Inspector sliders. New assets start with volume 1, pitch
        /// 1, stereo pan 0, spatial blend 0 and reverb zone mix 1.
        /// </summary>
        [SerializeField, Range(0, 1)]
        private float volume = 1;
        [SerializeField, Range(-3, 3)]
        private float pitch = 1;
        [SerializeField, Range(0, 1)]
        private float stereoPan;
        [SerializeField, Range(0, 1)]
        private float spatialBlend;

        [SerializeField, Range(0, 1.1f)]
        private float reverbZoneMix = 1;

        public AudioClip AudioClip {
            get { return audioClip; }
        }

        public AudioMixerGroup AudioMixerGroup {
            get { return audioMixerGroup; }
        }

        public AudioAssetType Type {
            get { return type; }
        }

        public float Volume {
            get { return volume; }
        }

        public float Pitch {
            get { return pitch; }
        }

        public float StereoPan {
            get { return stereoPan; }
        }

        public float SpatialBlend {
            get { return spatialBlend; }
        }

        public float ReverbZoneMix {
            get { return reverbZoneMix; }
        }
    }
}
