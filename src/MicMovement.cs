/*
 * On each enable, records the microphone's position as the end point and moves it to height
 * startY. Update then lowers it at moveSpeed units per second while it is above that end height.
 */
using UnityEngine;

public class MicMovement : MonoBehaviour {
	#region Properties
	[SerializeField]
	private Transform microphone;
	[SerializeField]
	private float moveSpeed;
	[SerializeField]
	private float startY;

	private Vector3 startPosition;
	private Vector3 endPosition;
	#endregion
	
	#region Methods
	private void OnEnable() {
		endPosition = microphone.transform.position;
		startPosition = microphone.transform.position;
		startPosition.y = startY;
		microphone.transform.position = startPosition;
	}

	private void Update() {
		if (microphone.position.y > endPosition.y) {
			microphone.position -= new Vector3(0, 1f, 0) * moveSpeed * Time.deltaTime;
		}
	}
	#endregion
}
