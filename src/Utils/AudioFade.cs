/*
 * Fades the mixer's exposed MusicGroup parameter, and optionally SFXGroup, linearly toward a
 * target level, then raises a one-shot completion event. StartFade loads the mixer from Resources
 * on first use and sets up the fade. Update then writes the eased level each frame until it equals
 * the target.
 */
using UnityEngine;
using UnityEngine.Audio;

namespace Utils
{
    public class AudioFade : MonoBehaviour {
        private const string MIXER_PATH = "AudioMixer";

        public delegate void OnFadeComplete();
        public event OnFadeComplete onFadeCompleteEvent = () => { };

        private AudioMixer audioMixer;

        private float startTime;
        private float srcVolume;
        private float destVolume;
        private float currentVolume;
        private float speed;
        private bool fadeSFXSound;

        private bool sendEvent;

        public void StartFade(float destVol, float speed, bool sendEvent, bool fadeSFX = false)
        {
            if (audioMixer == null) {
                audioMixer = Resources.Load<AudioMixer>(MIXER_PATH);
            }

            // GetInt returns 0 for a missing key, so an unset MusicVolume also starts a fade.
            // Otherwise only the SFX flag below changes, and any running fade keeps its old
            // parameters.
            if (PlayerPrefs.GetInt("MusicVolume") == 0) {
                audioMixer.SetFloat("MusicGroup", 0);
                // Reads back the value just set, so the fade always starts from MusicGroup at 0.
                audioMixer.GetFloat("MusicGroup", out srcVolume);

                destVolume = destVol;
                this.speed = speed;
                startTime = Time.time;
                currentVolume = srcVolume;
                this.sendEvent = sendEvent;
            }

            fadeSFXSound = fadeSFX;
        }

        protected void Update()
        {
            if (currentVolume != destVolume) {
                // Progress grows by speed each second; for example, speed 0.5 reaches 1 after two
                // seconds. Updates continue until currentVolume exactly equals destVolume.
                float percentage = (Time.time - startTime) * speed;
                currentVolume = Easing.Linear(srcVolume, destVolume, percentage);

                audioMixer.SetFloat("MusicGroup", currentVolume);

                // SFXGroup follows the music only when fadeSFX was requested and the SFXVolume
                // pref is 0 or unset.
                if (PlayerPrefs.GetInt("SFXVolume") == 0 && fadeSFXSound) {
                    audioMixer.SetFloat("SFXGroup", currentVolume);
                }
            } else if (sendEvent) {
                sendEvent = false;
                onFadeCompleteEvent();
                // Handlers run once and are then dropped, so each fade needs fresh subscriptions.
                onFadeCompleteEvent = () => { };
            }
        }

        /// <summary>
        /// audioMixer is assigned only in StartFade, so StartFade must have run at least once
        /// before this.
        /// </summary>
        public void Dispose() {
            audioMixer.SetFloat("MusicGroup", 0);
        }
    }
}
