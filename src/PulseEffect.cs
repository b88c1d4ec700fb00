/*
 * Animates the object's local scale between minPulse and maxPulse as a pulse. Trigger, or an
 * enable with triggerOnEnable, snaps the scale to minPulse and starts a self-repeating Invoke
 * chain. Each step eases toward the current target and flips the target on arrival. The inspector
 * flags copy the current scale into a bound.
 */
using UnityEngine;

public class PulseEffect : MonoBehaviour {

	#region Properties
	[SerializeField]
	private bool triggerOnEnable;
	[SerializeField]
	private bool loop;
	[SerializeField]
	private Vector3 maxPulse;
	[Tooltip("Enable this to set current scale values on maxPulse")]
	[SerializeField]
	private bool setMaxPulse;
	[Tooltip("Enable this to set current scale values on minPulse")]
	[SerializeField]
	private Vector3 minPulse;
	[SerializeField]
	private bool setMinPulse;
	[SerializeField]
	private float pulseSpeed;
	[SerializeField]
	private int ticks;
	private int currentTick;
	private Vector3 currentScaleTarget;

	#endregion

	#region Methods
	public void Trigger() {
		// A pulse already running is cancelled, so only one Invoke chain runs.
		CancelInvoke("Pulse");
		transform.localScale = minPulse;
		currentScaleTarget = maxPulse;
		currentTick = 0;
		Pulse();
	}

	private void Pulse() {
		// With loop off, the pulse runs for ticks pulses.
		if (loop || currentTick < ticks) {
			// Eases by a pulseSpeed·deltaTime fraction: scale 1, target 2, pulseSpeed 5 and dt
			// 0.02 give 1.1.
			transform.localScale =
				Vector3.Lerp(
					transform.localScale,
					currentScaleTarget,
					pulseSpeed * Time.deltaTime);
			if (Vector3.Distance(transform.localScale, currentScaleTarget) < 0.1f) {
				SwitchDirection();
			}
			Invoke("Pulse", Time.deltaTime);
		}
	}

	private void SwitchDirection() {
		if (currentScaleTarget == maxPulse) {
			currentScaleTarget = minPulse;
		} else {
			currentScaleTarget = maxPulse;
			// A tick is counted only on reaching minPulse, so each tick is one full min→max→min
			// swing.
			currentTick++;
		}
	}

	private void OnEnable() {
		if (triggerOnEnable) {
			Trigger();
		}
	}

	[ExecuteInEditMode]
	private void OnValidate() {
		if (setMaxPulse) {
			setMaxPulse = false;
			maxPulse = transform.localScale;
		} else if (setMinPulse) {
			setMinPulse = false;
			minPulse = transform.localScale;
		}
	}
	#endregion

}
