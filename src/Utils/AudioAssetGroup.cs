/*
 * Bundles AudioAsset references into one ScriptableObject, created from the Assets > Audio Asset
 * Group menu and read as an enumerable sequence.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

namespace Utils
{
    [CreateAssetMenu(fileName = "AudioAssetGroup", menuName = "Assets/Audio Asset Group")]
    public class AudioAssetGroup : ScriptableObject {
        [SerializeField]
        private AudioAsset[] audioAssets;

        public IEnumerable<AudioAsset> AudioAssets {
            get { return audioAssets; }
        }
    }
}
