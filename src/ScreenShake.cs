/*
 * Shakes the camera around the position it had when enabled, on a ShakeScreenEvent or a direct
 * StartShake call. StartShake stores the settings and end time and shakes once at once. It then
 * repeats Shake at the starting frame's deltaTime until the end time, when the position is
 * restored; Dispose stops early.
 */
using UnityEngine;
using Utils;

[RequireComponent(typeof(Camera))]
public class ScreenShake : MonoBehaviour {

	#region Properties
	[SerializeField]
	private Camera cam;
	private Vector3 standardCamPos;

	[SerializeField]
	private float shakeIntensity;
	[SerializeField]
	private float shakeTime;
	[SerializeField]
	private bool lerpShake;
	private float currentShakeTime;
	private float lerpedShakeIntensity;
	private int lerpDirection;

	#endregion
	
	#region Methods
	private void Reset()
	{
		cam = GetComponent<Camera>();
	}

	private void OnEnable()
	{
		standardCamPos = cam.transform.position;
		GlobalEvents.AddListener<ShakeScreenEvent>(OnShakeScreenEvent);
	}

	private void OnDisable()
	{
		GlobalEvents.RemoveListener<ShakeScreenEvent>(OnShakeScreenEvent);
	}

	private void OnShakeScreenEvent(ShakeScreenEvent evt)
	{
		StartShake(evt.intensity, evt.time, evt.lerpShake);
	}


	public void StartShake(float intensity, float time, bool lerpShake = false) {
		shakeIntensity = intensity;
		shakeTime = time;
		currentShakeTime = Time.time + time;
		this.lerpShake = lerpShake;
		if (lerpShake) {
			lerpDirection = 1;
			lerpedShakeIntensity = 0f;
		} else {
			lerpedShakeIntensity = 1f;
		}
		Shake();
		CancelInvoke("Shake");
		InvokeRepeating("Shake", Time.deltaTime, Time.deltaTime);
	}

	private void Shake() {
		int randomX = Random.Range(-1, 2);
		// Random.Range(-1, 2) yields -1, 0 or 1; redrawing zeros leaves ±1, so each axis moves by
		// the full offset.
		while (randomX == 0) {
			randomX = Random.Range(-1, 2);
		}

		int randomY = Random.Range(-1, 2);
		while (randomY == 0) {
			randomY = Random.Range(-1, 2);
		}

		if (lerpShake && lerpedShakeIntensity < 1f) {
			// The ramp-up lasts shakeTime: at shakeTime 0.5 and 60 fps it gains about 0.033 per
			// frame.
			lerpedShakeIntensity += Time.deltaTime / shakeTime * lerpDirection;
		}
		// The offset is intensity·sign·ramp: intensity 0.2, randomX −1 and ramp 0.5 give x −0.1.
		cam.transform.position =
			standardCamPos +
			new Vector3(
				shakeIntensity * randomX * lerpedShakeIntensity,
				shakeIntensity * randomY * lerpedShakeIntensity,
				0);


		// Disables the screen shake if the time is up
		if (currentShakeTime < Time.time) {
			CancelInvoke("Shake");
			transform.position = standardCamPos;
		}
	}

	public void Dispose() {
		CancelInvoke("Shake");
		transform.position = standardCamPos;
	}
	#endregion

}
