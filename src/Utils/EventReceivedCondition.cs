/*
 * A link condition that becomes valid once an event of the type chosen in the inspector reaches
 * the dispatcher it is registered with. Create clears the flag, RegisterEventDispatcher subscribes
 * and Destroy unsubscribes. Once set, the flag stays true until the next Create.
 */
using System;
using UnityEngine;

namespace Utils
{
    public class EventReceivedCondition : LinkCondition, ICommunicant
    {
        [SerializeField, TypeDropdown(typeof(IStateEvent))]
        private string @event;

        private IEventDispatcher eventDispatcher;

        private bool isValid;

        public override bool IsValid
        {
            get
            {
                return this.isValid;
            }
        }

        public override void Create()
        {
            this.isValid = false;
        }

        /// <summary>
        /// Uses the stored dispatcher, so RegisterEventDispatcher must have run first.
        /// </summary>
        public override void Destroy()
        {
            this.eventDispatcher.RemoveListener(Type.GetType(this.@event), this.OnEventReceived);
        }

        public void RegisterEventDispatcher(IEventDispatcher eventDispatcher)
        {
            this.eventDispatcher = eventDispatcher;
            this.eventDispatcher.AddListener(Type.GetType(this.@event), this.OnEventReceived);
        }

        private void OnEventReceived()
        {
            this.isValid = true;
        }
    }
}
