/*
 * The override waits delay seconds after the owning animation starts. It then sets the behaviours,
 * colliders, game objects and renderers in its arrays, in that order, to enabledBool.
 */
using UnityEngine;

namespace Utils
{
    /// <summary>
    /// Animation component that enables a behaviour. Not limited only to enabling behaviours.
    /// </summary>
    public class EnableOnStart : AnimationComponent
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
        /// Invoke schedules by method name, so renaming OnStartFunction would silently stop the
        /// effect.
        /// </summary>
        public override void OnStart(AnimationController animationController, IEventDispatcher eventDispatcher)
        {
            Invoke("OnStartFunction", delay);
        }

        private void OnStartFunction()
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

            // With enabledBool false, the same component hides objects instead, since every group
            // uses that one flag.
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
