/*
 * Plays this component's sound after a configurable delay when a ShowButtonEvent names the
 * assigned SSButton. The asset can be read and swapped at runtime, as ChangeTapShowSoundOnEnable
 * does. Because PlaySound reads the field only when it runs, a swap also affects playback already
 * scheduled by Invoke.
 */
using System;
using UnityEngine;
using Utils;

namespace SimonSays
{
    public class PlaySoundOnShowButton : MonoBehaviour
    {
        [SerializeField]
        private Data sound;
        [SerializeField]
        private SSButton button;
        [SerializeField]
        private float delay;

        private AudioManager audioManager;

        public AudioAsset AudioAsset { get { return sound.audioAsset; } }

        public void SetAudioAsset(AudioAsset asset)
        {
            sound.audioAsset = asset;
        }

        protected void Awake()
        {
            audioManager = Dependencies.Get<AudioManager>();
        }
        protected void OnEnable()
        {
            GlobalEvents.AddListener<ShowButtonEvent>(ShowButtonEventHandler);
        }
        protected void OnDisable()
        {
            GlobalEvents.RemoveListener<ShowButtonEvent>(ShowButtonEventHandler);
        }
        private void ShowButtonEventHandler(ShowButtonEvent evt)
        {

            // With no button assigned, every ShowButtonEvent schedules the sound and logs a
            // warning each time.
            if (button ==null)
            {
                Debug.LogWarning("[PlaySoundOnShowButton] Button is not filled in correctly playing sound without target in: "+ delay+ " seconds");
                // Invoke finds PlaySound by its name string, so renaming that method stops
                // playback without a compile error.
                Invoke("PlaySound", delay);
            }
            else if(evt.Button == button)
            {
                Invoke("PlaySound", delay);
            }
            
        }

        private void PlaySound()
        {
            audioManager.Play(sound.audioAsset, false);
        }


        /// <summary>
        /// name only labels the entry; audioAsset is what plays.
        /// </summary>
        [Serializable]
        private struct Data
        {
            public string name;
            public AudioAsset audioAsset;
        }
    }
}
