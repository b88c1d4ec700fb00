/*
 * While enabled, makes one asset the sound of both a show-button and a tap-button sound component.
 * On disable it gives each the asset it had at enable time, unless ResetOnDisable is cleared.
 */
using UnityEngine;
using Utils;

namespace SimonSays
{
    public class ChangeTapShowSoundOnEnable : MonoBehaviour
    {
        [SerializeField]
        private PlaySoundOnShowButton playSoundOnShowButton;
        [SerializeField]
        private PlaySoundOnTapButton playSoundOnTapButton;
        [SerializeField]
        private AudioAsset asset;
        [SerializeField]
        private bool ResetOnDisable = true;

        private AudioAsset oldShowAsset;
        private AudioAsset oldTapAsset;

        private void OnEnable()
        {
            // Each component's sound is remembered, so each gets its own back.
            oldShowAsset = playSoundOnShowButton.AudioAsset;
            oldTapAsset = playSoundOnTapButton.AudioAsset;
            playSoundOnShowButton.SetAudioAsset(asset);
            playSoundOnTapButton.SetAudioAsset(asset);
        }
        private void OnDisable()
        {
            // With ResetOnDisable false the override stays, and the next enable saves the
            // overriding asset as the old one, so the earlier sounds are lost.
            if (ResetOnDisable)
            {
                playSoundOnShowButton.SetAudioAsset(oldShowAsset);
                playSoundOnTapButton.SetAudioAsset(oldTapAsset);
            }
        }
    }
}
