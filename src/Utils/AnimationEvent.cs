/*
 * Carries a name, and AnimationController raises it globally with the name of each Spine custom
 * event.
 */
using UnityEngine;

namespace Utils
{
    public class AnimationEvent : IEvent
    {
        public string Name;

        public AnimationEvent(string name)
        {
            this.Name = name;
        }
    }
}
