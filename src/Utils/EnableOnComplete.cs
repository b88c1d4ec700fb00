/*
 * Each time the owning animation completes a loop, schedules Complete after delay seconds.
 * Complete sets the configured behaviour, collider and objects enabled or active according to
 * enabledBool.
 */
using UnityEngine;

namespace Utils
{
    public class EnableOnComplete : AnimationComponent
    {

        [SerializeField]
        private GameObject[] objectsToActivate;

        [SerializeField]
        private MonoBehaviour behaviourToActivate;

        [SerializeField]
        private Collider2D colliderToActivate;

        [SerializeField]
        private float delay;

        [SerializeField]
        private bool enabledBool = true;

        public override void OnComplete(AnimationController animationController, IEventDispatcher eventDispatcher)
        {
            // A looping animation completes once per loop, so this is scheduled again on every
            // loop.
            Invoke("Complete", delay);
        }

        private void Complete()
        {
            // The single behaviour and collider are optional and are skipped when unassigned.
            if (behaviourToActivate != null)
            {
                behaviourToActivate.enabled = enabledBool;
            }
            if (colliderToActivate != null)
            {
                colliderToActivate.enabled = enabledBool;
            }

            if (objectsToActivate.Length > 0)
            {
                foreach (GameObject go in objectsToActivate)
                {
                    go.SetActive(enabledBool);
                }
            }
        }
    }
}
