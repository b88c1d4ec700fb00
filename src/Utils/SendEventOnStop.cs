using UnityEngine;

namespace Utils
{
    /// <summary>
    /// Animation component used to send a ceratin event when animation stops. Custom events can be passed
    /// through here.
    /// </summary>
    public class SendEventOnStop : AnimationComponent
    {
        [SerializeField]
        private string @event;

        /// <summary>
        /// Skipped when the animation was interrupted through PlayImmediate.
        /// </summary>
        public override void OnStop(AnimationController animationController, IEventDispatcher eventDispatcher)
        {
            eventDispatcher.Invoke(new AnimationStopEvent(@event));
        }
    }
}
