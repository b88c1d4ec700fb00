/*
 * On each tap, after the base Tap handling, sets the chosen object's active state and the chosen
 * behaviour's enabled flag to enabledBool, skipping whichever is unset.
 */
using UnityEngine;

public class EnableOnTap : Utils.Tap {
	#region Properties
	[SerializeField]
	protected GameObject objectToActivate;
	[SerializeField]
	private MonoBehaviour behaviourToActivate;
	[SerializeField]
	private bool enabledBool;
	#endregion
	
	#region Methods
	protected override void OnTap()
    {
		base.OnTap();
        if(objectToActivate != null) {
			objectToActivate.SetActive(enabledBool);
		}
		if (behaviourToActivate != null) {
			behaviourToActivate.enabled = enabledBool;
		}
    }
	#endregion
}
