/*
 * Destroys the set GameObject when an OnNodeInstantiated event is raised on the global event hub
 * while this component is enabled; it subscribes on enable and unsubscribes on disable.
 */
using UnityEngine;
using Graphs;

public class DestroyOnNodeInstantiated : MonoBehaviour {
	#region Properties
	[SerializeField]
	private GameObject objectToDestroy;
	#endregion

	#region Methods
	private void OnEnable() {
		Utils.GlobalEvents.AddListener<OnNodeInstantiated>(OnNodeInstantiatedHandler);
	}

	private void OnDisable() {
		Utils.GlobalEvents.RemoveListener<OnNodeInstantiated>(OnNodeInstantiatedHandler);
	}

	private void OnNodeInstantiatedHandler(OnNodeInstantiated obj) {
		Destroy(objectToDestroy);
	}
	#endregion

}
