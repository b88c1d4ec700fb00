/*
 * Every time this object is enabled, asks the AudioManager to stop the sound named by disableThis.
 */
using UnityEngine;

namespace Utils{
    public class StopSound : MonoBehaviour {

        private AudioManager audioManager;
        [SerializeField]
        private string disableThis;

        private void Awake()
        {
            // Awake runs before the first OnEnable, so audioManager is set in time for it.
            audioManager = Dependencies.Get<AudioManager>();
        }

        private void OnEnable()
        {
            audioManager.Stop(disableThis);
        }



    }
}
