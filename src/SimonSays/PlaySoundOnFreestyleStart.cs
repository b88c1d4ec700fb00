/*
 * Starts the serialized sound, looping if loop is set, on StartFreestyleEvent and stops it on
 * StopFreestyleEvent, reacting only while the component is enabled.
 */
using UnityEngine;
using Utils;

namespace SimonSays
{
    public class PlaySoundOnFreestyleStart : MonoBehaviour
    {
        [SerializeField]
        private AudioAsset asset;
        [SerializeField]
        private bool loop;

        private AudioManager audioManager;

        private void OnEnable()
        {
            // Fetching the AudioManager before subscribing ensures it is set before either handler
            // can run.
            audioManager = Dependencies.Get<AudioManager>();
            GlobalEvents.AddListener<StartFreestyleEvent>(OnStartFreeStyleEvent);
            GlobalEvents.AddListener<StopFreestyleEvent>(OnStopFreeStyleEvent);
        }
        private void OnDisable()
        {
            GlobalEvents.RemoveListener<StartFreestyleEvent>(OnStartFreeStyleEvent);
            GlobalEvents.RemoveListener<StopFreestyleEvent>(OnStopFreeStyleEvent);
        }
        private void OnStartFreeStyleEvent(StartFreestyleEvent evt)
        {
            audioManager.Play(asset, loop);
        }
        private void OnStopFreeStyleEvent(StopFreestyleEvent evt)
        {
            // Stopping goes by asset, not a stored channel, and runs even if no start event came
            // first.
            audioManager.Stop(asset);

        }
    }
}
