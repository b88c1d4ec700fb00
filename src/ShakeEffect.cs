/*
 * Declares a shakeIntensity field and Update and Shake methods whose bodies are empty.
 */
using UnityEngine;

public class ShakeEffect : MonoBehaviour {
	private float shakeIntensity;

	void Update () {
	
	}

	private void Shake() {

	}
}
