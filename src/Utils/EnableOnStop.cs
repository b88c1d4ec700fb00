/*
 * Waits delay seconds after the owning entry is stopped, then sets the behaviours, colliders, game
 * objects and renderers in its arrays, in that order, to enabledBool.
 */
using UnityEngine;

namespace Utils
{
    /// <summary>
    /// Animation component that enables (or disables) a previously disabled, or enabled (depending on enabledBool) object on stop.
    /// </summary>
    public class EnableOnStop : AnimationComponent
    {
        [SerializeField]
        private GameObject[] objectsToActivate;

        [SerializeField]
        private MonoBehaviour[] behaviourToActivate;

        [SerializeField]
        private Collider2D[] collidersToActivate;

        [SerializeField]
        private Renderer[] renderersToActivate;

        [SerializeField]
        private float delay;

        [SerializeField]
        private bool enabledBool = true;

        /// <summary>
        /// AnimationEntry.OnEnd calls this from AnimationController's end callback. That callback
        /// skips it when the animation was replaced through PlayImmediate, so an interrupted
        /// animation never triggers this.
        /// </summary>
        public override void OnStop(AnimationController animationController, IEventDispatcher eventDispatcher)
        {
            // Invoke schedules by method name, so renaming StopFunction would silently stop the
            // effect.
            Invoke("StopFunction", delay);
        }

        private void StopFunction()
        {
            // An empty array skips its group, while the other groups still apply.
            if (behaviourToActivate.Length > 0)
            {
                foreach (var behaviour in behaviourToActivate)
                {
                    behaviour.enabled = enabledBool;
                }
            }

            if (collidersToActivate.Length > 0)
            {
                foreach (var collider in collidersToActivate)
                {
                    collider.enabled = enabledBool;
                }
            }

            if (objectsToActivate.Length > 0)
            {
                foreach (GameObject go in objectsToActivate)
                {
                    go.SetActive(enabledBool);
                }
            }

            if (renderersToActivate.Length > 0)
            {
                foreach (Renderer re in renderersToActivate)
                {
                    re.enabled = enabledBool;
                }
            }
        }
    }
}
