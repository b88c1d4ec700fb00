/*
 * On Awake, gathers an IInitializer component from each listed GameObject. After every frame it
 * checks whether all of them report Done and, if so, raises InitializedEvent through the
 * registered dispatcher. The event is raised again on each later frame while all stay done, and an
 * empty list counts as finished at once.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Utils
{
    public class InitializedEvent : IEvent
    {
        public InitializedEvent()
        {
            
        }
    }

    public class Initializer : MonoBehaviour, ICommunicant
    {
        [SerializeField] private GameObject[] initializerObjects;
        private List<IInitializer> initializers;
        private IEventDispatcher eventDispatcher;

        public void RegisterEventDispatcher(IEventDispatcher eventDispatcher)
        {
            this.eventDispatcher = eventDispatcher;
        }

        protected void Awake()
        {
            initializers = new List<IInitializer>();
            foreach (var go in initializerObjects)
            {
                // Each object needs an IInitializer component; otherwise null is stored and
                // reading Done on it throws.
                var initializer = go.GetComponent(typeof(IInitializer)) as IInitializer;
                initializers.Add(initializer);
            }
        }

        protected void LateUpdate()
        {
            bool finished = true;
            foreach (var item in initializers)
            {
                if (!item.Done)
                {
                    finished = false;
                    break;
                }
            }

            if (finished)
            {
                eventDispatcher.Invoke<InitializedEvent>(new InitializedEvent());
            }
        }
    }
}
