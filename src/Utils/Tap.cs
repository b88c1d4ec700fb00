/*
 * Turns a touch that begins inside tapArea into a tap. Update raises TapEvent with this GameObject
 * and plays the tap sound and animation. It then waits until no touches remain, raises
 * TapReleasedEvent, and plays the release sound and playOnFail. TapUtils supplies the tap
 * position, from the main camera or raw screen coordinates, and the touch tests, all gated by its
 * static tapEnabled. Subclasses hook in by overriding OnTap and OnTapReleased.
 */
using UnityEngine;

namespace Utils
{
    public class TapEvent : IEvent
    {
        public TapEvent(GameObject target)
        {
            Target = target;
        }

        public GameObject Target
        {
            get;
            private set;
        }
    }

    public class TapReleasedEvent : IEvent
    {
        public TapReleasedEvent(GameObject target)
        {
            Target = target;
        }

        public GameObject Target
        {
            get;
            private set;
        }
    }

    public class Tap : MonoBehaviour
    {

        [SerializeField] protected Collider2D tapArea;
        [SerializeField] protected AnimationController animationController;
        [SerializeField] protected string animationToPlay;
        [SerializeField] protected string playOnFail;
        protected AudioManager audioManager;
        [SerializeField] protected AudioAsset tapSound;
        [SerializeField] protected AudioAsset tapReleaseSound;

        [SerializeField] protected bool convertToWorldPoint = true;

        /// <summary>
        /// Shared by every Tap; false blocks new taps everywhere but still lets a held tap release.
        /// </summary>
        public static bool canClick = true;


        public string AnimationToPlay
        {
            get
            {
                return animationToPlay;
            }
        }

        private bool tapping = false;

        void Start()
        {
            audioManager = Dependencies.Get<AudioManager>();
        }

        protected void PlaySound()
        {
            if (tapSound != null)
            {
                audioManager.Play(tapSound, false);
            }
        }

        protected virtual void Update()
        {
            Vector2 tapPosition = convertToWorldPoint ? TapUtils.GetWorldTapPosition() : TapUtils.GetUITapPosition();

            if (tapping)
            {
                // Release ignores position: lifting every finger anywhere ends the tap.
                if (Input.touches.Length == 0)
                {
                    tapping = false;
                    OnTapReleased();

                    if (tapReleaseSound != null)
                    {
                        audioManager.Play(tapReleaseSound, false);
                    }

                    if (playOnFail != string.Empty)
                    {
                        animationController.Play(playOnFail);
                    }
                }
            }
            else
            {
                // While ARControl.instance is playing, its inputDot times 1.8 replaces the tap
                // position.
                if(ARControl.instance!=null && ARControl.instance.isplaying==true)
                {
                    tapPosition = ARControl.instance.inputDot*1.8f;
                }

                // A tap starts only on the frame the first touch begins, so mouse input alone
                // never triggers it; the Vector2 becomes a Vector3 with z = 0 for the bounds test.
                if (canClick && TapUtils.OnTapPressed(tapArea.bounds, tapPosition))
                {
                    tapping = true;
                    OnTap();
                    PlaySound();

                    if (animationToPlay != string.Empty)
                    {
                        animationController.Play(AnimationToPlay);
                    }
                }
            }

            // A disabled or inactive tap area drops the tap without TapReleasedEvent, sound or
            // animation.
            if (!tapArea.isActiveAndEnabled)
            {
                tapping = false;
            }
        }

        /// <summary>
        /// The editor calls this when the component is added or reset, filling tapArea from this
        /// GameObject.
        /// </summary>
        protected virtual void Reset()
        {
            tapArea = GetComponent<Collider2D>();
        }

        /// <summary>
        /// Raises both events back to back, with no bounds check, sound or animation.
        /// </summary>
        public void InvokeTap()
        {
            OnTap();
            OnTapReleased();
        }

        /// <summary>
        /// Overrides should call the base so that tapping and the event stay in step.
        /// </summary>
        protected virtual void OnTap()
        {
            tapping = true;
            GlobalEvents.Invoke<TapEvent>(new TapEvent(gameObject));
        }

        protected virtual void OnTapReleased()
        {
            tapping = false;
            GlobalEvents.Invoke<TapReleasedEvent>(new TapReleasedEvent(gameObject));
        }
    }

    public static class TapUtils
    {
        public static bool tapEnabled = true;

        public static Vector2 GetUITapPosition()
        {
            return Input.mousePosition;
        }

        /// <summary>
        /// Returns zero without a main camera; otherwise maps the first touch, or the mouse, to
        /// world space and drops z.
        /// </summary>
        public static Vector2 GetWorldTapPosition()
        {
            if (Camera.main == null)
            {
                return Vector2.zero;
            }

            if (Input.touches.Length != 0)
            {
                return Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
            }
            else
            {
                return Camera.main.ScreenToWorldPoint(Input.mousePosition);
            }
        }

        public static bool OnTapPressed(Bounds area, Vector2 position)
        {
            if (tapEnabled)
            {
                if (Input.touchCount > 0)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        if (area.Contains(position))
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Same test as OnTapPressed, but for the frame on which the first touch ends.
        /// </summary>
        public static bool OnTapReleased(Bounds area, Vector2 position)
        {
            if (tapEnabled)
            {
                if (Input.touchCount > 0)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        if (area.Contains(position))
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// True for any phase of a touch while the position is inside the area.
        /// </summary>
        public static bool OnTap(Bounds area, Vector2 position)
        {
            if (tapEnabled)
            {
                if (Input.touchCount > 0)
                {
                    if (area.Contains(position))
                    {
                        return true;
                    }
                }

                return false;
            }
            else
            {
                return false;
            }
        }
    }
}
