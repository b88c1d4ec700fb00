/*
 * Turns a button click into a global event: the event type chosen in the inspector is stored by
 * name and resolved with Type.GetType on each click. A new default instance of that type is then
 * sent through GlobalEvents, and an unresolvable name throws.
 */
using System;
using UnityEngine;
using Utils;

namespace Alverix
{
    public class EventSenderButton : Button
    {
        [SerializeField, TypeDropdown(typeof(IEvent))]
        private string @event;

        protected override void OnClick()
        {
            var type = Type.GetType(this.@event);
            if (type == null)
            {
                throw new InvalidOperationException("[EventSenderButton] No type found for event: " + this.@event);
            }

            GlobalEvents.Invoke(type, System.Activator.CreateInstance(type));
        }
    }
}
