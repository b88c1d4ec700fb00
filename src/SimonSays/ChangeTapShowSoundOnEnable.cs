using UnityEngine;
using Utils;

namespace SimonSays
{
    /// <summary>
    /// Swaps the show and tap sounds to asset while enabled, and restores the previous one when
    /// disabled if ResetOnDisable is set.
    /// </summary>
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

        private AudioAsset oldAsset;

        private void OnEnable()
        {
            // Only the show sound is remembered, so both components get back the show component's
            // old asset.
            oldAsset = playSoundOnShowButton.AudioAsset;
            playSoundOnShowButton.SetAudioAsset(asset);
            playSoundOnTapButton.SetAudioAsset(asset);
        }
        private void OnDisable()
        {
            if (ResetOnDisable)
            {
                playSoundOnShowButton.SetAudioAsset(oldAsset);
                playSoundOnTapButton.SetAudioAsset(oldAsset);
            }
        }
    }
}
