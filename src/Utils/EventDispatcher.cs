using System;
using System.Collections.Generic;

namespace Utils
{
    /// <summary>
    /// Calls the handlers added for an event's type: typed ones with the event, Action ones without
    /// it. A handler may add or remove handlers while being called; one removed is not called after.
    /// </summary>
    public class EventDispatcher : IEventDispatcher
    {
        private class Listener
        {
            public Delegate handler;
            public Action<object> call;
        }

        private readonly Dictionary<Type, List<Listener>> listeners = new Dictionary<Type, List<Listener>>();

        public void AddListener(Type type, Action handler)
        {
            Listeners(type).Add(new Listener { handler = handler, call = evt => handler() });
        }

        public void AddListener<T>(Action<T> handler) where T : IEvent
        {
            Listeners(typeof(T)).Add(new Listener { handler = handler, call = evt => handler((T) evt) });
        }

        public void RemoveListener(Type type, Action handler)
        {
            Remove(type, handler);
        }

        public void RemoveListener<T>(Action<T> handler) where T : IEvent
        {
            Remove(typeof(T), handler);
        }

        public void Invoke<T>(T evt) where T : IEvent
        {
            Invoke(typeof(T), evt);
        }

        public void Invoke(Type type, object evt)
        {
            var list = Listeners(type);
            foreach (var listener in list.ToArray())
            {
                if (list.Contains(listener))
                {
                    listener.call(evt);
                }
            }
        }

        /// <summary>
        /// Removes the last one added, as removing from a C# event does.
        /// </summary>
        private void Remove(Type type, Delegate handler)
        {
            var list = Listeners(type);
            int i = list.FindLastIndex(l => l.handler.Equals(handler));
            if (i >= 0)
            {
                list.RemoveAt(i);
            }
        }

        private List<Listener> Listeners(Type type)
        {
            List<Listener> list;
            if (!listeners.TryGetValue(type, out list))
            {
                listeners[type] = list = new List<Listener>();
            }
            return list;
        }
    }
}
