using UnityEngine;

namespace Utils
{
    /// <summary>
    /// The base class for all animation components.
    /// </summary>
    public abstract class AnimationComponent : MonoBehaviour
    {
        /// <summary>
        /// Called when this animation is played and just before the animation is Started.
        /// </summary>
        /// <param name="animationController">The owning animation controller that called this animation.</param>
        /// <param name="eventDispatcher">The local event dispatcher for this animation controller.</param>
        public virtual void OnStart(AnimationController animationController, IEventDispatcher eventDispatcher)
        {

        }

        /// <summary>
        /// Called when the aimation stops.
        /// </summary>
        /// <param name="animationController">The owning animation controller that called this animation.</param>
        /// <param name="eventDispatcher">The local event dispatcher for this animation controller.</param>
        public virtual void OnStop(AnimationController animationController, IEventDispatcher eventDispatcher)
        {

        }

        /// <summary>
        /// Called when an animation has completed.
        /// </summary>
        /// <param name="animationController">The owning animation controller that called this animation.</param>
        /// <param name="eventDispatcher">The local event dispatcher for this animation controller.</param>
        public virtual void OnComplete(AnimationController animationController, IEventDispatcher eventDispatcher)
        {
            
        }
    }
}
