using UnityEngine;

namespace Utils
{
    /// <summary>
    /// Communication bean out that has the name of the event that the animation it begins.
    /// </summary>
    public class AnimationStartEvent : IEvent
    {
        /// <summary>
        /// Key is the configured string from SendEventOnStart, not the animation key.
        /// </summary>
        public AnimationStartEvent(string key)
        {
            Key = key;
        }

        public string Key
        {
            get; private set;
        }

    }
}
