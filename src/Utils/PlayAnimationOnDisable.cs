/*
 * Queues a key on a referenced controller delay seconds after this component is disabled. Unity's
 * OnDisable triggers it, not an animation callback.
 */
using UnityEngine;

namespace Utils
{
    public class PlayAnimationOnDisable : AnimationComponent
    {
        [SerializeField]
        private AnimationController animationController;

        [SerializeField]
        private string animationKey;

        [SerializeField]
        private float delay;

        public void OnDisable()
        {
            Invoke("PlayAnimation", delay);
        }

        private void PlayAnimation()
        {
            animationController.Play(animationKey);

        }
    }
}
