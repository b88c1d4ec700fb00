using Spine.Unity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Utils
{
    /// <summary>
    /// Class used to store animation data used by the AnimationController for animations.
    /// </summary>
    public class AnimationEntry : MonoBehaviour
    {
        public IEnumerable<AnimationComponent> Component
        {
            get
            {
                return components;
            }
        }

        public string Animation
        {
            get
            {
                return spineAnimation;
            }

            set
            {
                spineAnimation = value;
            }
        }

        public string Key
        {
            get
            {
                return key;
            }

            set
            {
                key = value;
            }
        }

        public bool Loop
        {
            get
            {
                return loop;
            }
        }

        [SerializeField]
        private AnimationComponent[] components;

        [SerializeField]
        private string spineAnimation;

        [SerializeField]
        private string key;

        [SerializeField]
        private bool loop;

        protected void Reset()
        {
            // Defaults both key and animation to the object name, matching the editor helper.
            spineAnimation = gameObject.name; 
            key = gameObject.name; 
        }

        protected void Awake()
        {
            // Collected once in Awake; components added later are not run.
            components = GetComponents<AnimationComponent>();
        }

        /// <summary>
        /// Called when an animation has started.
        /// </summary>
        /// <param name="animationController">The owning animation controller.</param>
        /// <param name="eventDispatcher">The local event dispatcher of the owning animation controller.</param>
        public void OnStart(AnimationController animationController, IEventDispatcher eventDispatcher)
        {
            foreach (AnimationComponent component in components)
            {
                component.OnStart(animationController, eventDispatcher);
            }
        }

        /// <summary>
        /// Cals when an animation has ended.
        /// </summary>
        /// <param name="animationController">The owning animation controller.</param>
        /// <param name="eventDispatcher">The local event dispatcher of the owning animation controller.</param>
        public void OnEnd(AnimationController animationController, IEventDispatcher eventDispatcher)
        {
            // OnEnd maps to each component's OnStop.
            foreach (AnimationComponent component in components)
            {
                component.OnStop(animationController, eventDispatcher);
            }
        }

        /// <summary>
        /// Called an an animation has completed.
        /// </summary>
        /// <param name="animationController">The owning animation controller.</param>
        /// <param name="eventDispatcher">The local event dispatcher of the owning animation controller.</param>
        public void OnComplete(AnimationController animationController, IEventDispatcher eventDispatcher)
        {
            foreach(AnimationComponent component in components)
            {
                component.OnComplete(animationController, eventDispatcher);
            }
        }
    }
}
