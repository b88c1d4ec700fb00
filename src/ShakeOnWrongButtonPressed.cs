/*
 * Turns each WrongButtonPressedEvent on the global hub into a ShakeScreenEvent built from the
 * inspector's intensity, time and lerpShake, which ScreenShake handles by calling StartShake.
 * Listening runs only while this component is enabled.
 */
using UnityEngine;
using SimonSays;
using Utils;

public class ShakeOnWrongButtonPressed : MonoBehaviour {
	#region Properties
	[SerializeField]
	private float intensity;
	[SerializeField]
	private float time;
	[SerializeField]
	private bool lerpShake;
	#endregion

	#region Methods
	private void OnEnable()
	{
		GlobalEvents.AddListener<WrongButtonPressedEvent>(OnWrongButtonPressed);
	}

	private void OnDisable()
	{
		GlobalEvents.RemoveListener<WrongButtonPressedEvent>(OnWrongButtonPressed);
	}

	private void OnWrongButtonPressed(WrongButtonPressedEvent evt)
	{
		GlobalEvents.Invoke<ShakeScreenEvent>(new ShakeScreenEvent(intensity, time, lerpShake));
	}
	#endregion
}
