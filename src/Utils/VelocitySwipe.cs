using UnityEngine;

namespace Utils
{
    /// <summary>
    /// Activate an event when a swipe is performed faster than designated limit
    /// </summary>
    public class VelocitySwipe : Swipe
    {
        [SerializeField]
        private Vector2 velocity;

        /// <summary>
        /// Delta is screen pixels moved since the last frame, so the threshold depends on frame
        /// rate. Both axes must reach their limits, and a zero limit always passes on its axis.
        /// </summary>
        protected sealed override bool OnSwipe(Vector2 delta)
        {
            if (Mathf.Abs(delta.x) >= Mathf.Abs(velocity.x) && Mathf.Abs(delta.y) >= Mathf.Abs(velocity.y))
            {
                OnVelocitySwipe(delta);
                return true;
            }

            return false;
        }

        protected virtual void OnVelocitySwipe(Vector2 delta) { }
    }
}
