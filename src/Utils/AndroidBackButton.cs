/*
 * When Escape is pressed, which is how Unity reports the Android back button, builds a new
 * instance of the event type named in the inspector and dispatches it.
 */
using UnityEngine;
using System;

namespace Utils
{
    public class AndroidBackButton : MonoBehaviour, ICommunicant
    {

        [TypeDropdown(typeof(IEvent))]
        [SerializeField]
        private string @event;

        private IEventDispatcher eventDispatcher;

        protected void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // Type.GetType resolves the stored type name, and Activator.CreateInstance needs a
                // public parameterless constructor.
                System.Type lookupType = Type.GetType(@event);
                eventDispatcher.Invoke(lookupType, Activator.CreateInstance(lookupType));
            }
        }


        public void RegisterEventDispatcher(IEventDispatcher eventDispatcher)
        {
            this.eventDispatcher = eventDispatcher;
        }
    }
}
