/*
 * Once at Start, sets the world rotation to eulerAngles if the parent's local scale equals
 * parentScale; later scale changes are ignored.
 */
using UnityEngine;

public class RotateOnParentScale : MonoBehaviour {
	#region Properties
	[SerializeField]
	private Vector3 parentScale;
	[SerializeField]
	private Vector3 eulerAngles;
	#endregion

	#region Methods
	private void Start() {
		if (transform.parent.localScale == parentScale) {
			transform.eulerAngles = eulerAngles;
		}
	}
	#endregion
}
