/*
 * Shows or hides everything under a Vuforia trackable as tracking changes. Start registers the
 * component with the TrackableBehaviour on the same GameObject. Each status change then enables or
 * disables all renderers, colliders and WireframeBehaviour components on that object and its
 * children, and logs the trackable's name.
 */
using UnityEngine;

namespace Vuforia
{
    public class WireframeTrackableEventHandler : MonoBehaviour, ITrackableEventHandler
    {

        private TrackableBehaviour mTrackableBehaviour;
        // Use this for initialization
        void Start() {
            this.mTrackableBehaviour = GetComponent<TrackableBehaviour>();
            // Without a TrackableBehaviour nothing is registered, so tracking changes never reach
            // the handlers below.
            if (this.mTrackableBehaviour) {
                this.mTrackableBehaviour.RegisterTrackableEventHandler(this);
            }
        }

        public void OnTrackableStateChanged(
                                        TrackableBehaviour.Status previousStatus,
                                        TrackableBehaviour.Status newStatus) {
            // Only DETECTED and TRACKED count as found; any other status hides the content.
            if (newStatus == TrackableBehaviour.Status.DETECTED ||
                newStatus == TrackableBehaviour.Status.TRACKED) {
                OnTrackingFound();
            } else {
                OnTrackingLost();
            }
        }

        private void OnTrackingFound() {
            // Passing true includes inactive children, so their components are switched as well
            // and are already in the right state when those children are activated.
            Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
            Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);
            var wireframeBehaviour = GetComponentsInChildren<WireframeBehaviour>(true);

            // Enable rendering:
            foreach (Renderer component in rendererComponents) {
                component.enabled = true;
            }

            // Enable colliders:
            foreach (Collider component in colliderComponents) {
                component.enabled = true;
            }

            // Enable wire frame:
            foreach (var component in wireframeBehaviour) {
                component.enabled = true;
            }

            Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
        }

        private void OnTrackingLost() {
            Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
            Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);
            var wireframeBehaviour = GetComponentsInChildren<WireframeBehaviour>(true);

            // Disable rendering:
            foreach (Renderer component in rendererComponents) {
                component.enabled = false;
            }

            // Disable colliders:
            foreach (Collider component in colliderComponents) {
                component.enabled = false;
            }

            // Disable wire frame:
            foreach (var component in wireframeBehaviour) {
                component.enabled = false;
            }

            Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " lost");
        }
    }
}
