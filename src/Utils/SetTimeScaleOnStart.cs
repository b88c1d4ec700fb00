using UnityEngine;

namespace Utils
{
    /// <summary>
    /// Animation Component used to set the time scale of the animation on start, it can be used to slow down or speed up certain animations.
    /// </summary>
    public class SetTimeScaleOnStart : AnimationComponent
    {
        /// <summary>
        /// Applies timeScale to the owning controller delay seconds after start; the scale stays
        /// until something else changes it.
        /// </summary>
        [SerializeField]
        private float delay;

        [SerializeField]
        private float timeScale;

        private AnimationController animationController;

        public override void OnStart(AnimationController animationController, IEventDispatcher eventDispatcher)
        {
            Invoke("SetTimeScale", delay);
            // Assigned after Invoke, which is fine because even a zero delay runs no earlier than
            // the next frame.
            this.animationController = animationController;
        }

        private void SetTimeScale()
        {
            animationController.TimeScale = timeScale;
        }
    }
}
