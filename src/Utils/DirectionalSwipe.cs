/*
 * Accepts a swipe only when the frame's movement points along one of eight compass directions
 * chosen in the inspector, within the tolerance epsilon. Both vectors are normalized before
 * comparison, so only the heading matters and the speed does not. A match calls OnDirectionalSwipe
 * for subclasses.
 */
using System;
using UnityEngine;

namespace Utils
{
    /// <summary>
    /// Activate an event when a swipe is performed in the designated direction
    /// </summary>
    public class DirectionalSwipe : Swipe
    {
        /// <summary>
        /// Values run clockwise from north in 45 degree steps; Unity touch positions grow upward in
        /// y, so NORTH maps to (0, 1) below.
        /// </summary>
        private enum Direction
        {
            NORTH = 0,
            NORTH_EAST = 1,
            EAST = 2,
            SOUTH_EAST = 3,
            SOUTH = 4,
            SOUTH_WEST = 5,
            WEST = 6,
            NORTH_WEST = 7
        }

        [SerializeField]
        private Direction direction;
        [SerializeField]
        private float epsilon;

        protected sealed override bool OnSwipe(Vector2 delta)
        {
            // let me know that this direction is valid if not perfectly aligned
            switch (this.direction)
            {
                case Direction.NORTH:
                    return Validate(delta, new Vector2(0f, 1f));

                case Direction.NORTH_EAST:
                    return Validate(delta, new Vector2(1f, 1f));

                case Direction.EAST:
                    return Validate(delta, new Vector2(1f, 0f));

                case Direction.SOUTH_EAST:
                    return Validate(delta, new Vector2(1f, -1f));

                case Direction.SOUTH:
                    return Validate(delta, new Vector2(0f, -1f));

                case Direction.SOUTH_WEST:
                    return Validate(delta, new Vector2(-1f, -1f));

                case Direction.WEST:
                    return Validate(delta, new Vector2(-1f, 0f));

                case Direction.NORTH_WEST:
                    return Validate(delta, new Vector2(-1f, 1f));

                // Reached only if the serialized value is outside 0 to 7.
                default:
                    throw new ArgumentException("[DirectionalSwipe] Invalid swipe direction: " + this.direction);
            }
        }

        protected virtual void OnDirectionalSwipe(Vector2 delta) { }

        /// <summary>
        /// Example: delta (3, 3) normalizes to about (0.71, 0.71), the same as the normalized (1,
        /// 1), so NORTH_EAST matches at any swipe length. How close counts as a match is decided by
        /// AlmostEquals with epsilon.
        /// </summary>
        private bool Validate(Vector2 delta, Vector2 direction)
        {
            // direction is normalized so diagonals, of length 1.41, can match the unit delta
            if (Vector2Extensions.AlmostEquals(delta.normalized, direction.normalized, this.epsilon))
            {
                OnDirectionalSwipe(delta);
                return true;
            }

            return false;
        }
    }
}
