/*
 * Delay seconds after the owning animation starts, plays a key on the serialized controller, which
 * lets one animation trigger another object's animation.
 */
using UnityEngine;

namespace Utils
{
    public class PlayOtherAnimationOnStart : AnimationComponent
    {
        [SerializeField]
        private string key;

        [SerializeField]
        private AnimationController animationController;

        [SerializeField]
        private float delay;

        public override void OnStart(AnimationController animationController, IEventDispatcher eventDispatcher)
        {
            Invoke("PlayOtherAnimation", delay);
        }

        private void PlayOtherAnimation()
        {
            // Outside OnStart the name refers to the serialized field, not the controller that
            // started this entry.
            animationController.Play(key);
        }
    }
}
