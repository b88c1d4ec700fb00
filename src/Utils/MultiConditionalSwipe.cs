/*
 * Combines several Swipe components. On each frame with at least one touch, it is valid only when
 * every enabled swipe reports SwipeValid, and then it plays an optional sound and raises
 * onSwipeValid. With no touches it is invalid. Disabled swipes are skipped, so when all are
 * disabled any touch counts as valid.
 */
using UnityEngine;

namespace Utils
{
    /// <summary>
    /// Takes an array containing different swipe events and performs and event only if they are all valid
    /// </summary>
    public class MultiConditionalSwipe : MonoBehaviour
    {
        [SerializeField]
        private AudioAsset audioAsset;

        [SerializeField]
        private Swipe[] conditions;

        private AudioManager audioManager;
        private bool isValid;

        public bool IsValid
        {
            get
            {
                return this.isValid;
            }
        }

        private void Awake()
        {
            this.audioManager = Dependencies.Get<AudioManager>();
        }

        protected void Update()
        {
            var validSwipes = true;

            if (Input.touches.Length < 1)
            {
                this.isValid = false;
                return;
            }

            foreach (var swipe in this.conditions)
            {
                if (!swipe.enabled)
                {
                    continue;
                }

                validSwipes &= swipe.SwipeValid;
            }

            // OnSwipe runs on every frame the combination holds, not only on the first one.
            if (validSwipes)
            {
                OnSwipe();
            }

            this.isValid = validSwipes;
        }

        protected virtual void OnSwipe()
        {
            if (this.audioAsset != null)
            {
                this.audioManager.Play(audioAsset, false);
            }
            // to be used to later override
            if (this.onSwipeValid != null)
            {
                this.onSwipeValid();
            }
        }

        public delegate void OnSwipeValid();
        public event OnSwipeValid onSwipeValid;
    }
}
