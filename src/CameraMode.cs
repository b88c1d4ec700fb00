/*
 * Lays out two player cameras as a split screen. Each OnPlayerCreatedEvent from the global hub
 * adds that player's camera until two are held, and later events are ignored. The second arrival
 * applies the current mode's layout. SetMode changes the mode and reapplies it to however many
 * cameras are held then. Horizontal rotates each camera -90° about z and sets them side by side;
 * Vertical stacks them.
 */
using Graphs;
using Utils;
using System.Collections.Generic;
using UnityEngine;

public class CameraMode : MonoBehaviour {
	#region Properties
	private List<Camera> cameras = new List<Camera>();
	public enum mode
	{
		Horizontal,
		Vertical
	}
	private mode currentCameraMode;
	/// <summary>
	/// Set once any collected camera's aspect is below 1.5 (4:3 gives 1.33) and never cleared. It
	/// selects Horizontal size 19.67 over 14.9 and leaves Vertical size untouched.
	/// </summary>
	private bool smallAspect;
	#endregion

	#region Methods
	private void OnEnable()
	{
		GlobalEvents.AddListener<SimonSays.OnPlayerCreatedEvent>(OnPlayerCreatedEventHandler);
	}

	private void OnDisable()
	{
		GlobalEvents.RemoveListener<SimonSays.OnPlayerCreatedEvent>(OnPlayerCreatedEventHandler);
	}

	private void OnPlayerCreatedEventHandler(SimonSays.OnPlayerCreatedEvent evt)
	{
		if (cameras.Count != 2) {
			cameras.Add(evt.playerInfo.Cam);
			if (evt.playerInfo.Cam.aspect < 1.5f)
			{
				smallAspect = true;
			}
			if (cameras.Count == 2)
			{
				UpdateCameraSettings();
			}
		}
	}

	public void SetMode(mode cameraMode) {
		currentCameraMode = cameraMode;
		UpdateCameraSettings();
	}

	private void UpdateCameraSettings() {
		switch (currentCameraMode) {
		case mode.Horizontal:
			if (!smallAspect) {
				for (int i = cameras.Count - 1; i >= 0; i--) {
					cameras[i].orthographicSize = 14.9f;
					cameras[i].transform.eulerAngles = new Vector3(0, 0, -90f);
					// The x origin is 0.5 + 0.5·(i − 1): camera 0 starts at x 0 and camera 1 at x
					// 0.5, each half the width.
					cameras[i].rect = new Rect(new Vector2(0.5f + 0.5f * (i - 1), 0), new Vector2(0.5f, 1f));
				}
			} else {
				for (int i = cameras.Count - 1; i >= 0; i--) {
					cameras[i].orthographicSize = 19.67f;
					cameras[i].transform.eulerAngles = new Vector3(0, 0, -90f);
					cameras[i].rect = new Rect(new Vector2(0.5f + 0.5f * (i - 1), 0), new Vector2(0.5f, 1f));
				}
			}
			break;
		case mode.Vertical:
			if (!smallAspect) {
				for (int i = cameras.Count - 1; i >= 0; i--) {
					cameras[i].orthographicSize = 8.3f;
					cameras[i].rect = new Rect(new Vector2(0, 0.5f + 0.5f * (i - 1)), new Vector2(1f, 0.5f));
				}
			} else {
				for (int i = cameras.Count - 1; i >= 0; i--) {
					cameras[i].rect = new Rect(new Vector2(0, 0.5f + 0.5f * (i - 1)), new Vector2(1f, 0.5f));
				}
			}
			break;
		default:
			currentCameraMode = mode.Horizontal;
			UpdateCameraSettings();
			break;
		}
	}
	#endregion

}
