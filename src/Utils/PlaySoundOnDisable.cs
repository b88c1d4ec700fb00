/*
 * Plays a configured AudioAsset once, without looping, each time the component is disabled, which
 * includes when it is destroyed. If no asset is set, it logs a warning naming the GameObject
 * instead.
 */
using UnityEngine;

namespace Utils
{
    public class PlaySoundOnDisable : MonoBehaviour {
        [SerializeField]
        private AudioAsset asset;

        private AudioManager audioManager;
        private void Awake()
        {
            audioManager = Dependencies.Get<AudioManager>();
        }

        private void OnDisable() {
            if (asset != null) {
                // Plays directly on the returned channel only when one exists and is not claimed;
                // in every other case AudioManager.Play chooses where it plays.
                AudioChannel c = audioManager.GetAvailableChannel();

                if (c == null) {
                    audioManager.Play(asset, false);
                } else if(c != null && (!c.IsClaimed)) {
                    c.Play(asset, false);
                } else{
                    audioManager.Play(asset, false);
                }
            } else {
                Debug.LogWarning("[PlaySoundOnDisable] Sound asset not set! Called from : (" + gameObject.name + ")");
            }
        }
    }
}
