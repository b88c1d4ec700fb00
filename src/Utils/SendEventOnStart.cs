using UnityEngine;

namespace Utils
{
    /// <summary>
    /// Animation component used to send a ceratin event when animation starts. Custom events can be passed
    /// through here.
    /// </summary>
    public class SendEventOnStart : AnimationComponent
    {
        [SerializeField]
        private string @event;

        /// <summary>
        /// Sent on the owning controller's local dispatcher, not globally.
        /// </summary>
        public override void OnStart(AnimationController animationController, IEventDispatcher eventDispatcher)
        {
            eventDispatcher.Invoke(new AnimationStartEvent(@event));
        }
    }
}
