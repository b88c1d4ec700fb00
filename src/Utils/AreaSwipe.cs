/*
 * Limits a swipe to one 2D collider. A frame's swipe counts only when the first touch has moved
 * since the last check and its world position lies inside the area. IsValid mirrors the result of
 * the latest check.
 */
using UnityEngine;
namespace Utils
{
    /// <summary>
    /// Expects a collider and performs event (overridable) when a swipe is performed on that space
    /// </summary>
    public class AreaSwipe : Swipe
    {
        [SerializeField]
        private Collider2D area;
        [SerializeField]
        private float wiggleTime;

        private Vector2 inputWorldPoint;
        private Vector3 mousePosition;
        private float timer;
        private bool isValid;

        public bool IsValid
        {
            get
            {
                return this.isValid;
            }
        }

        protected sealed override bool OnSwipe(Vector2 delta)
        {
            // The touch is converted to world space with the main camera and compared with the
            // stored position, so a frame with no movement reports no swipe even inside the area.
            if (mousePosition != Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position))
            {
                mousePosition = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);

                // if we move in this space
                if (area.OverlapPoint(mousePosition))
                {
                    OnAreaSwipe(delta);
                    this.isValid = true;
                    return true;
                }
            }

            this.isValid = false;
            return false;
        }

        protected virtual void OnAreaSwipe(Vector2 delta) { }
    }
}
