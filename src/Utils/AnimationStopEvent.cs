using UnityEngine;

namespace Utils
{
    /// <summary>
    /// Communication bean out that has the name of the event that the animation it stops.
    /// </summary>
    public class AnimationStopEvent : IEvent
    {

        /// <summary>
        /// Key is the configured string from SendEventOnStop.
        /// </summary>
        public AnimationStopEvent(string key)
        {
            Key = key;
        }

        public string Key
        {
            get; private set;
        }

    }
}
