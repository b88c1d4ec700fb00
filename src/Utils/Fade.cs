using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Utils
{
    /// <summary>
    /// A full-screen black overlay. Start moves its Alpha (0 clear, 1 black) to a target over some
    /// seconds on the CoroutineRunner and raises onFadeCompleteEvent a frame or more later.
    /// </summary>
    public class Fade
    {
        /// <summary>
        /// Music level in dB at Alpha 1, where AudioFade takes the music group along with the fade.
        /// </summary>
        private const float SILENT_MUSIC = -80;

        public delegate void OnFadeComplete();
        public event OnFadeComplete onFadeCompleteEvent = () => { };

        private readonly Image overlay;
        private readonly AudioFade audioFade;
        private Coroutine routine;

        public Fade()
        {
            var go = new GameObject("Fade");
            overlay = go.AddComponent<Image>();
            audioFade = go.AddComponent<AudioFade>();
            Alpha = 0;
        }

        public float Alpha
        {
            get { return overlay.color.a; }
            set { overlay.color = new Color(0, 0, 0, value); }
        }

        public void Start(float destAlpha, float seconds, bool fadeAudio)
        {
            Stop();
            if (fadeAudio)
            {
                audioFade.StartFade(destAlpha * SILENT_MUSIC, 1 / seconds, false);
            }
            routine = Dependencies.Get<CoroutineRunner>().StartCoroutine(Run(destAlpha, seconds));
        }

        /// <summary>
        /// Stops the fade and removes the overlay.
        /// </summary>
        public void Dispose()
        {
            Stop();
            Object.Destroy(overlay.gameObject);
        }

        private void Stop()
        {
            if (routine != null)
            {
                Dependencies.Get<CoroutineRunner>().StopCoroutine(routine);
            }
        }

        private IEnumerator Run(float destAlpha, float seconds)
        {
            float srcAlpha = Alpha;
            float time = 0;
            do
            {
                yield return null;
                time += Time.deltaTime;
                Alpha = Easing.Linear(srcAlpha, destAlpha, time / seconds);
            } while (time < seconds);

            // Cleared first, so a handler may Start the next fade.
            routine = null;
            onFadeCompleteEvent();
        }
    }
}
