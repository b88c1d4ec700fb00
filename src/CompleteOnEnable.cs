/*
 * Calls CompletedGameboard on the set gameboard functions object delay seconds after each enable,
 * scheduled by method name with Invoke.
 */
using UnityEngine;

public class CompleteOnEnable : MonoBehaviour {
	#region Properties
	[SerializeField]
	private GeneralGameboardFunctions gameboardFunction;
	[SerializeField]
	private float delay;
	#endregion
	
	#region Methods
	private void OnEnable() {
		Invoke("Complete", delay);
	}

	private void Complete() {
		gameboardFunction.CompletedGameboard();
	}
	#endregion
}
