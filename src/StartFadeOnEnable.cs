using UnityEngine;
using Utils;

/// <summary>
/// Creates a new Fade from beginAlpha to destAlpha each time the object is enabled and disposes it
/// on completion.
/// </summary>
public class StartFadeOnEnable : MonoBehaviour {

	#region Properties
	[SerializeField]
	private float destAlpha;
	[SerializeField]
	private float speed;
	[SerializeField]
	private float beginAlpha;
	[SerializeField]
	private bool fadeAudio;

	private Fade fade;

	#endregion

	#region Methods

	private void OnEnable()
	{
		// A fade still running from the last enable is ended, so its completion cannot dispose
		// the new one.
		if (fade != null)
		{
			fade.Dispose();
		}
		fade = new Fade();
		fade.Alpha = beginAlpha;
		fade.Start(destAlpha, speed, fadeAudio);
		// The completion handler is attached after Start, so a fade that finishes inside Start
		// would not be disposed.
		fade.onFadeCompleteEvent += DisposeFade;
	}

	private void DisposeFade() {
		fade.Dispose();
		fade = null;
	}
	#endregion
}
