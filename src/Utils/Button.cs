using UnityEngine;
using Utils;

namespace Utils
{
    /// <summary>
    /// A tap counts as a click when it is released within wiggleRoom of where it was pressed. With
    /// a parental lock set, the click waits for a correct answer.
    /// </summary>
    public class Button : MonoBehaviour
    {
        protected enum ButtonType
        {
            WORLD,
            UI
        }
        [SerializeField]
        protected ButtonType type;

        /// <summary>
        /// Measured in the units of the tap position: world units for WORLD, UI units for UI.
        /// </summary>
        [SerializeField]
        protected float wiggleRoom = 0.15f;

        [SerializeField]
        private Collider2D area;

        [SerializeField]
        private AudioAsset pressAudio;

        [SerializeField]
        private AudioAsset releaseAudio;

        [SerializeField]
        private UIPatriarchControl parentalLock;

        /// <summary>
        /// Starts with an empty handler, so it is not null unless every handler is removed.
        /// </summary>
        public event OnClicked onClickedEvent = () => { return; };
        protected AudioManager audioManager;
        private AudioChannel audioChannel;
        private Vector3 oldFingerPos;
        private bool tapping;
        private bool tapReleased;
        private static OnClicked cd;

        public delegate void OnClicked();

        protected virtual void Awake()
        {
            this.audioManager = Dependencies.Get<AudioManager>();
        }

        /// <summary>
        /// Runs when the lock is answered correctly: OnClick first, then the event, then the lock
        /// is displayed again. Without a lock the event fires before OnClick.
        /// </summary>
        protected virtual void DisableLock()
        {
            OnClick();
            if (onClickedEvent != null)
            {
                onClickedEvent();
            }

            DisplayParentalLock();
        }

        protected virtual void DisplayParentalLock()
        {
            parentalLock.DisplayParentalLock();
        }

        /// <summary>
        /// area must be assigned; its bounds, not its exact shape, decide whether a tap hits.
        /// </summary>
        protected void Update()
        {
            // better to poll on the update and call an event than assigned an event b/c UI passes through
            Vector2 tapPosition = this.type == ButtonType.WORLD ? TapUtils.GetWorldTapPosition() : TapUtils.GetUITapPosition();

            // we have stopped pressing on the button, perform OnTap()
            this.tapReleased = TapUtils.OnTapReleased(this.area.bounds, tapPosition);
            if (this.tapping)
            {
                // make sure that we only call OnClick() when there is no parental lock on
                if (this.tapReleased && Vector2.Distance(oldFingerPos, tapPosition) < wiggleRoom)
                {
                    if (this.parentalLock == null && onClickedEvent != null)     // no parental lock
                    {
                        this.onClickedEvent();

                        OnClick();
                    }
                    else
                    {
                        // NOTE: parental locks should ONLY be on main menu level select, not on exhibits
                        // currently all exhibit buttons are overwritten / do not use parental locks
                        if (this.parentalLock != null)
                        {
                            this.parentalLock.onAnswerCorrect -= DisableLock;
                            this.parentalLock.onAnswerCorrect += DisableLock;
                        }
                        DisplayParentalLock();
                    }

                    // release audio
                    if (releaseAudio != null)
                    {
                        PlayAudio(releaseAudio);
                    }
                }
            }
            else
            {
                // if we're tapping the button, call whatever override function we wanted
                this.tapping = TapUtils.OnTapPressed(this.area.bounds, tapPosition);
                if (this.tapping)
                {
                    oldFingerPos = tapPosition;

                    // press audio
                    if (pressAudio != null)
                    {
                        PlayAudio(pressAudio);
                    }
                }
            }

            // This overwrites tapping at the end of every frame, so the branches above see the
            // value from the previous frame.
            this.tapping = TapUtils.OnTap(this.area.bounds, tapPosition);
        }

        /// <summary>
        /// Unity calls this in the editor when the component is added or reset; it fills area from
        /// a collider on this object.
        /// </summary>
        protected void Reset()
        {
            this.area = GetComponent<Collider2D>();
        }

        protected virtual void OnClick() { }

        /// <summary>
        /// Reuses one channel, stopping the previous sound first, so press and release sounds never
        /// overlap.
        /// </summary>
        private void PlayAudio(AudioAsset audio)
        {
            // stop the previous play
            if (audioChannel == null)
            {
                audioChannel = audioManager.Play(audio, false);
            }
            else
            {
                audioChannel.Stop();
                audioChannel.Play(audio, false);
            }
        }
    }
}
