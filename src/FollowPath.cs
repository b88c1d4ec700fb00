/*
 * Moves the object through the path points in order once triggered, advancing when it comes within
 * one unit of each. Looping paths start on Awake and wrap; others stop after the last point until
 * Trigger restarts them.
 */
using UnityEngine;

public class FollowPath : MonoBehaviour {
	#region Properties
	[SerializeField]
	private Transform[] path;
	[SerializeField]
	private bool loop;
	[SerializeField]
	private float speed;
	protected bool triggered;
	private int counter;
	#endregion

	#region Methods
	private void Awake() {
		if (loop) {
			triggered = true;
		}
	}

	public virtual void Trigger() {
		counter = 0;
		triggered = true;
	}
	
	protected virtual void Update () {
		if (counter < path.Length && triggered) {
			// speed is a step per frame, because it isn't scaled by deltaTime.
			transform.position = Vector3.MoveTowards(transform.position, path[counter].position, speed);
			
			if (Vector3.Distance(transform.position, path[counter].position) < 1f) {
				counter++;
				
				if (loop && counter == path.Length) {
					counter = 0;
				} else if (counter == path.Length) {
					triggered = false;
				}
			}
		}
	}
	#endregion
}
