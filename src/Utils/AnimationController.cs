using Spine.Unity;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Utils
{
    /// <summary>
    /// Controls the animations of spine skeletons. Animations are events found in a file with the built in Spine specification. From these events and local
    /// message box is created that can receieve global event broadcasts You can assign a list of animation events where when the events is invoked a list
    /// of animation components will be iterated through invoking their OnBegin, OnEnd, and OnComplete. Animation components can perform any type of behaviour
    /// you wish. Additionally, they can also dispatch their own local events which will then derive more animation component behaviours.
    /// </summary>
    [RequireComponent(typeof(SkeletonAnimation))]
    [RequireComponent(typeof(LocalEvents))]
    public class AnimationController : MonoBehaviour
    {
        public delegate void OnAnimationBeginDelegate();

        public delegate void OnAnimationEndDelegate();

        /// <summary>
        /// Event invoked when an animation begins.
        /// </summary>
        public event OnAnimationBeginDelegate OnAnimationBegin;

        /// <summary>
        /// Evnet invoked when an animation ends.
        /// </summary>
        public event OnAnimationBeginDelegate OnAnimationEnd;

        /// <summary>
        /// The spine skeleton we want to control.
        /// </summary>
        [SerializeField]
        private SkeletonAnimation skeletonAnimation;

        /// <summary>
        /// The event dispatcher we want to use to fire off our events.
        /// </summary>
        [SerializeField]
        private LocalEvents eventDispatcher;

        /// <summary>
        /// List of animatiion entries that contain component behaviours we want to run.
        /// </summary>
        [SerializeField]
        private List<AnimationEntry> animations;

        /// <summary>
        /// The current animation. 
        /// </summary>
        private AnimationEntry current;

        /// <summary>
        /// The animation we we want to go to next. Will be the current animation once the animation is run.
        /// </summary>
        private AnimationEntry nextQueue;

        /// <summary>
        /// Cached reference to the next animation.
        /// </summary>
        private AnimationEntry next;

        /// <summary>
        /// Bool used to determine if an animation has been interrupted.
        /// </summary>
        private bool interrupted;

        /// <summary>
        /// Bool used to determine if it has registered its own internal animation events.
        /// </summary>
        private bool hasListeners; // hookup and scrub off everything to make sure that they dont get added to many times.

        /// <summary>
        /// Whether custom spine animation events are broadcast globally.
        /// </summary>
        [SerializeField]
        private bool invokeAnimationEvents = true;

        /// <summary>
        /// The length of the current playing animation.
        /// </summary>
        public float AnimationLength
        {
            // Reads track 0 only; 0 when nothing is playing there.
            get
            {
                if (skeletonAnimation.state.GetCurrent(0) != null)
                {
                    return skeletonAnimation.state.GetCurrent(0).Animation.Duration;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// The eventd dispatcher used to broadcast our component behaviours.
        /// </summary>
        public IEventDispatcher EventDispatcher
        {
            get
            {
                return eventDispatcher;
            }
        }

        /// <summary>
        /// The name of the current animation.
        /// </summary>
        public string AnimationName
        {
            get
            {
                if (skeletonAnimation.state.GetCurrent(0) != null)
                {
                    return skeletonAnimation.state.GetCurrent(0).Animation.Name;
                }
                else
                {
                    // Empty when track 0 has no animation.
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Proxy to the skation animations time scale.
        /// </summary>
        public float TimeScale
        {
            get { return skeletonAnimation.timeScale; }
            set { skeletonAnimation.timeScale = value; }
        }

        /// <summary>
        /// Gets the length of the provided animation by its name.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public float GetAnimationLengthByName(string name)
        {
            // Throws if no animation with this name exists in the skeleton data.
            return skeletonAnimation.skeletonDataAsset.GetSkeletonData(false).FindAnimation(name).duration;
        }

        /// <summary>
        /// Registers local animation events.
        /// </summary>
        protected void OnEnable()
        {
            RegisterListeners();
        }

        /// <summary>
        /// Removes local animation event listeners.
        /// </summary>
        protected void OnDisable()
        {
            RemoveListeners();
        }

        /// <summary>
        /// Update function called after each frame of the spine animation. Used to play new animations after each frame to prevent flickering.
        /// </summary>
        protected void LateUpdate()
        {
            // Queued plays are applied here after the skeleton's own update; only the last Play
            // call in a frame takes effect.
            if (nextQueue != null)
            {
                // next is set before SetAnimation because the Start callback fired from it reads
                // next into current.
                next = nextQueue;
                nextQueue = null;

                // Play Animation
                skeletonAnimation.state.SetAnimation(0, next.Animation, next.Loop);
            }
        }

        protected void Reset()
        {
            skeletonAnimation = GetComponent<SkeletonAnimation>();
            eventDispatcher = GetComponent<LocalEvents>();
        }

        /// <summary>
        /// Plays the provided animation key.
        /// </summary>
        /// <param name="key">Animation key to play.</param>
        public void Play(string key)
        {
            // Registers on demand in case the Spine state did not exist yet during OnEnable.
            RegisterListeners();

            bool animToPlay = false;
            
            // Keys "wrong 6" and "wrong 7" are replaced by a random "wrong 0" to "wrong 5"; the
            // int Range excludes 6.
            if(key.Equals("wrong 7") || key.Equals("wrong 6")) {
                key = "wrong " + UnityEngine.Random.Range(0, 6);
                Debug.Log(key + " WTF");
            }

            // The first entry with a matching key wins; duplicate keys are never reached.
            foreach (AnimationEntry entry in animations)
            {
                if (entry.Key == key)
                {
                    nextQueue = entry;
                    animToPlay = true;
                    break;
                }
            }
            
            // An unknown key only logs a warning and leaves any queued animation in place.
            if(!animToPlay)
            {
                Debug.LogWarning("[AnimationController] No animation with key: " + key + " exists.", this);
            }
        }

        /// <summary>
        /// Play the provided animation by its key and for the component behaviours to interrupt the currently playing animation.
        /// </summary>
        /// <param name="key">Animation key to play.</param>
        public void PlayImmediate(string key)
        {
            // Only when a queued entry will replace one playing now, the flag makes the next End
            // callback skip the outgoing entry's OnEnd and OnAnimationEnd.
            Play(key);
            interrupted = nextQueue != null && skeletonAnimation.state.GetCurrent(0) != null;
        }

        /// <summary>
        /// Register local animation events.
        /// </summary>
        private void RegisterListeners()
        {
            // hasListeners prevents double subscription, which would run every entry behaviour
            // twice.
            if (!hasListeners && skeletonAnimation.state != null)
            {
                skeletonAnimation.state.Start += OnSpineStateStartEvent;
                skeletonAnimation.state.End += OnSpineStateEndEvent;
                skeletonAnimation.state.Complete += OnSpineStateCompleteEvent;
                skeletonAnimation.state.Event += State_Event;
                hasListeners = true;
            }
        }

        /// <summary>
        ///  Spine event for when an animation calls a custom event. Checks if we want to dispatch these events to the components.
        /// </summary>
        /// <param name="state"></param>
        /// <param name="trackIndex"></param>
        /// <param name="e"></param>
        private void State_Event(Spine.AnimationState state, int trackIndex, Spine.Event e)
        {
            if (invokeAnimationEvents)
            {
                // Broadcast globally, not on the local dispatcher, using the Spine event's name.
                Utils.GlobalEvents.Invoke(new AnimationEvent(e.Data.Name));
            }
                
        }

        /// <summary>
        /// Remove local animation events.
        /// </summary>
        private void RemoveListeners()
        {
            if (hasListeners && skeletonAnimation.state != null)
            {
                skeletonAnimation.state.Start -= OnSpineStateStartEvent;
                skeletonAnimation.state.End -= OnSpineStateEndEvent;
                skeletonAnimation.state.Complete -= OnSpineStateCompleteEvent;
                skeletonAnimation.state.Event -= State_Event;
                hasListeners = false;
            }
        }

        /// <summary>
        /// Spine animation event for when an animation begins.
        /// </summary>
        /// <param name="state"></param>
        /// <param name="trackIndex"></param>
        private void OnSpineStateStartEvent(Spine.AnimationState state, int trackIndex)
        {
            // Assumes next was set by LateUpdate; an animation started on the state by other code
            // would reuse the previous entry.
            current = next;
            current.OnStart(this, EventDispatcher);

            if (OnAnimationBegin != null)
            {
                OnAnimationBegin();
            }
        }

        /// <summary>
        /// Spine animation event for when an Animation ends.
        /// </summary>
        /// <param name="state"></param>
        /// <param name="trackIndex"></param>
        private void OnSpineStateEndEvent(Spine.AnimationState state, int trackIndex)
        {
            // The interrupted flag is cleared on every End, so it suppresses exactly one End.
            if(!interrupted)
            {
                current.OnEnd(this, EventDispatcher);
                current = null;

                if (OnAnimationEnd != null)
                {
                    OnAnimationEnd();
                }
            }

            interrupted = false;
        }

        /// <summary>
        /// Spine animation event for when an animation completes a whole loop.
        /// </summary>
        /// <param name="state"></param>
        /// <param name="trackIndex"></param>
        /// <param name="loopCount"></param>
        private void OnSpineStateCompleteEvent(Spine.AnimationState state, int trackIndex, int loopCount)
        {
            // Fires on each completed loop of a looping animation, not just once.
            current.OnComplete(this, EventDispatcher);
        }

        [ContextMenu("Add The Animations")]
        private void AddAnimations()
        {
            int count = 0;
            foreach(Spine.Animation anim in skeletonAnimation.skeletonDataAsset.GetAnimationStateData().skeletonData.Animations)
            {
                GameObject go = new GameObject();
                var entry = go.AddComponent<AnimationEntry>();

                entry.Animation = anim.Name;
                entry.Key = anim.Name;
                go.name = anim.Name;

                for (int i = 0; i < animations.Count; i++)
                {
                    if(animations[i].Key == entry.Key)
                    {
                        Debug.Log("[AnimationController] Could not add the animation (" + entry.Animation + ") because it already already exists in the Animations List!");
                        // After DestroyImmediate, Unity's overloaded null check makes go compare
                        // equal to null, so the add below is skipped.
                        DestroyImmediate(go);
                    }
                }

                if (go != null)
                {
                    if (!animations.Contains(entry))
                    {
                        count++;
                        animations.Add(entry);
                        go.transform.SetParent(gameObject.transform);
                    }
                    else
                    {
                        DestroyImmediate(go);
                    }
                 }
            }

            Debug.Log(string.Format("[AnimationController] {0} Animations Added to AnimationController of ({1})", count, this.name));
        }

        
    }
}
