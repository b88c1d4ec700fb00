/*
 * On each completed loop of the owning animation, plays a key on the serialized controller rather
 * than on the one passed in.
 */
using UnityEngine;

namespace Utils
{
    public class PlayOtherAnimationOnComplete : AnimationComponent
    {
        [SerializeField]
        private string key;

        [SerializeField]
        private AnimationController animationController;

        public override void OnComplete(AnimationController animationController, IEventDispatcher eventDispatcher)
        {
            // The explicit this selects the serialized field over the parameter of the same name.
            this.animationController.Play(key);
        }
    }
}
