/*
 * Each time this component is enabled, waits delay seconds, then sets every listed behaviour and
 * collider enabled, and every listed GameObject active, to enabledBool (true by default).
 */
using UnityEngine;

namespace Utils {
	public class EnableOnEnable : MonoBehaviour {
		#region Properties
		[SerializeField]
		private GameObject[] objectsToActivate;
		[SerializeField]
		private MonoBehaviour[] behavioursToActivate;
		[SerializeField]
		private Collider2D[] collidersToActivate;
		[SerializeField]
		private float delay;
		[SerializeField]
		private bool enabledBool = true;

		#endregion
		
		#region Methods

		private void OnEnable()
		{
			Invoke("Enable", delay);
		}
		
		private void Enable()
		{
			// Objects are handled last, so a listed behaviour on a listed inactive object runs its
			// OnEnable once that object turns on.
			if (behavioursToActivate.Length != 0)
			{
				foreach (MonoBehaviour mb in behavioursToActivate) {
					mb.enabled = enabledBool;
				}
			}
			if (collidersToActivate.Length != 0) {
				foreach (Collider2D c in collidersToActivate) {
					c.enabled = enabledBool;
				}
			}
			if (objectsToActivate.Length != 0) {
				foreach (GameObject go in objectsToActivate) {
					go.SetActive(enabledBool);
				}
			}
		}
		#endregion	
	}
}
