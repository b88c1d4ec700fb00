/*
 * Base for touch swipe gestures that follow only the first touch. On a frame with no swipe
 * running, a new touch is offered to CanSwipe, and if accepted, OnSwipeStarted receives its
 * position. While a swipe runs, each frame passes the position change since the previous frame to
 * OnSwipe, whose result becomes SwipeValid. This continues until the touch ends and OnSwipeEnded
 * fires with the last seen position. Subclasses override these hooks, and PlaySound plays the
 * optional clip.
 */
using UnityEngine;

namespace Utils
{
    /// <summary>
    /// Base class for Swipe events
    /// </summary>
    public abstract class Swipe : MonoBehaviour
    {
        public bool SwipeValid
        {
            get;
            private set;
        }

        protected AudioManager audioManager;

        [SerializeField]
        protected AudioAsset audioAsset;

        private Touch touch;
        private Vector2 lastTouchPosition;
        protected bool canSwipe;

        private void Awake()
        {
            this.audioManager = Dependencies.Get<AudioManager>();
        }

        protected void PlaySound()
        {
            if (this.audioAsset != null)
            {
                this.audioManager.Play(audioAsset, false);
            }
        }

        protected void Update()
        {
            if (!canSwipe)
            {
                if (Input.touchCount > 0)
                {
                    touch = Input.GetTouch(0);
                    lastTouchPosition = touch.position;

                    // poll for checking swipe eligibility
                    canSwipe = CanSwipe(touch.position);
                    // call the swipe starting event
                    if (canSwipe)
                    {
                        OnSwipeStarted(lastTouchPosition);
                    }
                }
            }

            // A swipe can start and reach OnSwipe in the same frame, in which case that first call
            // gets a zero delta.
            if (canSwipe)
            {
                // we stopped interacting with trackpad, no swipe this update
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    // SwipeValid is cleared before OnSwipeEnded, so a finished gesture never stays
                    // valid.
                    canSwipe = false;
                    this.SwipeValid = false;
                    OnSwipeEnded(lastTouchPosition);
                }
                else
                {
                    var delta = Input.GetTouch(0).position - lastTouchPosition;
                    lastTouchPosition = Input.GetTouch(0).position;

                    SwipeValid = OnSwipe(new Vector2(delta.x, delta.y));
                }
            }
        }

        protected virtual void OnSwipeStarted(Vector2 position) { }
        protected virtual void OnSwipeEnded(Vector2 position) { }
        protected virtual bool OnSwipe(Vector2 delta) { return true; }
        protected virtual bool CanSwipe(Vector2 position) { return true; }
    }
}
