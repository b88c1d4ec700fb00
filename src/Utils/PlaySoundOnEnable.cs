/*
 * Plays a configured AudioAsset each time the component is enabled, looping if the serialized flag
 * is set, and offers Stop to halt it through AudioManager.Stop. It prefers an unclaimed channel
 * from GetAvailableChannel and otherwise lets AudioManager.Play pick one. A missing asset only
 * logs a warning naming the GameObject.
 */
using UnityEngine;

namespace Utils
{
    public class PlaySoundOnEnable : MonoBehaviour {
        [SerializeField]
        private AudioAsset asset;

        [SerializeField]
        private bool loop = false;

        private AudioManager audioManager;
        private void Awake()
        {
            audioManager = Dependencies.Get<AudioManager>();
        }

        private void OnEnable() {
            if (asset != null) {
                // Fetches again if audioManager is still null; Dependencies.Get returns the same
                // shared instance either way.
                if (audioManager == null) {
                    audioManager = Dependencies.Get<AudioManager>();
                }

                AudioChannel c = audioManager.GetAvailableChannel();

                if (c == null) {
                    audioManager.Play(asset, loop);
                } else if(c != null && (!c.IsClaimed)) {
                    c.Play(asset, loop);
                } else{
                    audioManager.Play(asset, loop);
                }
            } else {
                Debug.LogWarning("[PlaySoundOnEnable] Sound asset not set! Called from : (" + gameObject.name + ")");
            }
        }

        /// <summary>
        /// Stops by asset rather than by channel, so it applies to whatever AudioManager is playing
        /// for this asset.
        /// </summary>
        public void Stop()
        {
            audioManager.Stop(asset);
        }
    }
}
