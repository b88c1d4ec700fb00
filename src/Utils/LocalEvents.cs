/*
 * A component that forwards every call to its own private EventDispatcher. Listeners added here
 * are not reached through GlobalEvents or through another object's LocalEvents. StateMachine adds
 * one in Awake and registers it with each node object and condition.
 */
using System;
using UnityEngine;

namespace Utils
{
    /// <summary>
    /// A dispatcher that belongs to one object.
    /// </summary>
    public class LocalEvents : MonoBehaviour, IEventDispatcher
    {
        /// <summary>
        /// One dispatcher per component instance, living as long as the component.
        /// </summary>
        private readonly EventDispatcher dispatcher = new EventDispatcher();

        public void AddListener(Type type, Action handler)
        {
            dispatcher.AddListener(type, handler);
        }

        public void AddListener<T>(Action<T> handler) where T : IEvent
        {
            dispatcher.AddListener(handler);
        }

        public void RemoveListener(Type type, Action handler)
        {
            dispatcher.RemoveListener(type, handler);
        }

        public void RemoveListener<T>(Action<T> handler) where T : IEvent
        {
            dispatcher.RemoveListener(handler);
        }

        /// <summary>
        /// Typed handlers cast evt to their own type, so an evt of another type throws
        /// InvalidCastException in the first such handler.
        /// </summary>
        public void Invoke(Type type, object evt)
        {
            dispatcher.Invoke(type, evt);
        }

        public void Invoke<T>(T evt) where T : IEvent
        {
            dispatcher.Invoke(evt);
        }
    }
}
