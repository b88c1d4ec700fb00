/*
 * Adds up how far the first touch travels during a swipe and calls OnSwipeComplete once that
 * travel reaches the configured distance. Each frame's movement is added as absolute x and y, so
 * back-and-forth motion accumulates instead of cancelling out. Two flags decide whether the start
 * point moves to the current touch when the finger lifts or when a swipe completes; with no touch
 * left, the start is cleared.
 */
using UnityEngine;

namespace Utils
{
    /// <summary>
    /// Used for tracking a swipe over a specified distance
    /// </summary>
    public class DistanceSwipe : Swipe
    {
        [SerializeField]
        protected float distance;
        [SerializeField]
        protected bool resetOnEnd;
        [SerializeField]
        protected bool resetOnSwipeComplete;

        protected Vector2? startPosition;
        protected Vector2 position;

        protected override void OnSwipeStarted(Vector2 position)
        {
            // The start is set only when none is held, so with both resets off the travel keeps
            // growing across separate swipes.
            if (!this.startPosition.HasValue)
            {
                this.startPosition = position;
                this.position = position;
            }
        }

        // resets when our fingers have moved away from the trackpad
        protected override void OnSwipeEnded(Vector2 position)
        {
            if (this.resetOnEnd)
            {
                if (Input.touchCount > 0)
                {
                    var touchPos = Input.GetTouch(0).position;
                    this.startPosition = touchPos;
                    this.position = touchPos;
                }
                else
                {
                    this.startPosition = null;
                }
            }
        }

        protected sealed override bool OnSwipe(Vector2 delta)
        {
            if(!this.startPosition.HasValue)
            {
                return false;
            }

            // Example: deltas (5, -3) then (-5, 3) move position by (10, 6) in total, a distance
            // of about 11.7 from the start.
            this.position += new Vector2(Mathf.Abs(delta.x), Mathf.Abs(delta.y));

            float swipeSquared = (this.position - this.startPosition.Value).sqrMagnitude;
            // Squared lengths are compared to avoid a square root; a distance of 10 needs a
            // squared travel of at least 100.
            if (swipeSquared >= distance * distance)
            {
                OnSwipeComplete();

                if(this.resetOnSwipeComplete)
                {
                    if (Input.touchCount > 0)
                    {
                        var touchPos = Input.GetTouch(0).position;
                        this.startPosition = touchPos;
                        this.position = touchPos;
                    }
                    else
                    {
                        this.startPosition = null;
                    }
                }

                return true;
            }

            return false;
        }

        protected virtual void OnSwipeComplete() { }
    }
}
