/*
 * When the owning animation completes a loop, queues another key on the same controller that
 * played it, which chains animations together.
 */
using UnityEngine;

namespace Utils
{
    public class PlayAnimationOnComplete : AnimationComponent
    {
        [SerializeField]
        [AnimationKey]
        private string key;

        public string Key
        {
            get
            {
                return key;
            }
        }

        public void SetKey(string key)
        {
            this.key = key;
        }

        public override void OnComplete(AnimationController animationController, IEventDispatcher eventDispatcher)
        {
            // Play only queues the key, and the controller's LateUpdate starts it. Using the
            // entry's own key restarts it on every completion.
            animationController.Play(key);
        }
    }
}
