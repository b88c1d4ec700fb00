/*
 * A click on an unlocked button plays a scale pulse and starts the fade chain. FadeOut locks the
 * button and subscribes SendCompleteEvent, which swaps its own subscription for DisposeFadeEvent,
 * starts the reverse fade and dispatches GoToMainMenuEvent. The event goes through the dispatcher
 * set by RegisterEventDispatcher, so that call must come before the first fade completes. After a
 * click, the lock is cleared only by a WebViewEvent whose Key is Closed.
 */
using Utils;
using UnityEngine;
using System.Collections;
using StateEvents;
using UnityEngine.UI;

/// <summary>
/// Back button that fades out, sends the go-to-main-menu event, then fades back in; it locks while
/// a web view is open and once a board is completed.
/// </summary>
public class BackButton : Utils.Button, ICommunicant {


	bool isLocked;
	Fade fade;
	/// <summary>
	/// Scale captured in Awake; each pulse starts from it and returns to it, so repeated clicks
	/// don't compound the growth.
	/// </summary>
	Vector3 oldScale;
	[SerializeField]
	Image myImage;
	IEventDispatcher eventDispatcher;


	protected override void Awake ()
	{
		base.Awake();

		oldScale = transform.localScale;
	}

	void Start()
	{
		// Replaces any serialized Image, so a WebViewEvent that arrives before Start acts on the
		// serialized reference.
		myImage = GetComponent<Image> ();
	}

	void OnEnable ()
	{
		wiggleRoom = 20f;
		GlobalEvents.AddListener <WebViewEvent>(DisableButton);
		GlobalEvents.AddListener <BackButtonCompletionEvent>(DisableButton);
	}

	void OnDisable ()
	{
		GlobalEvents.RemoveListener <WebViewEvent>(DisableButton);
		GlobalEvents.RemoveListener <BackButtonCompletionEvent>(DisableButton);
	}

	void DisableButton (WebViewEvent evt)
	{
		Debug.Log (evt.Key);
		if (evt.Key == "Open") {
			// Only alpha changes: the button is invisible while a web view is open and returns to
			// full alpha when it closes.
			myImage.color = new Color (myImage.color.r, myImage.color.g, myImage.color.b, 0);
			isLocked = true;
		} else if (evt.Key == "Closed") {
			myImage.color = new Color (myImage.color.r, myImage.color.g, myImage.color.b, 1);
			isLocked = false;
		}
	}

	void DisableButton (BackButtonCompletionEvent evt)
	{
		if (evt.Key == "Disable") {
			isLocked = true;
		}
	}

	protected override void OnClick ()
	{
		if (!isLocked) {
			StartCoroutine (OnClickAnimation ());
			FadeOut ();
		}
	}

	IEnumerator OnClickAnimation ()
	{
		bool loop = true;
		bool big = true;
		transform.localScale = oldScale;
		Vector3 bigScale = transform.localScale + new Vector3(0.2f,0.2f,0.2f);
		// Grows 0.01 per frame until 0.2 above oldScale (about 20 frames), then shrinks back over
		// about 20 frames; one frame with no change passes at each turning point.
		while (loop) {
			if (transform.localScale != bigScale && big == true) {
				transform.localScale += new Vector3 (0.01f, 0.01f, 0.01f);
			} else if (big == true) {
				big = false;
			}
			else if (big == false && transform.localScale != oldScale) {
				transform.localScale -= new Vector3 (0.01f, 0.01f, 0.01f);
			} else {
				loop = false;
			}
			yield return new WaitForEndOfFrame ();
		}


	}

	void FadeOut ()
	{
		isLocked = true;
		fade = new Fade();
		fade.Start(1f,1f,true);
		fade.onFadeCompleteEvent += SendCompleteEvent;
	}

	void SendCompleteEvent ()
	{
		fade.onFadeCompleteEvent -=SendCompleteEvent;
		fade.Start( 0f , 1f , true );
		fade.onFadeCompleteEvent += DisposeFadeEvent;
		eventDispatcher.Invoke<GoToMainMenuEvent>(new GoToMainMenuEvent());
	}

	void DisposeFadeEvent ()
	{
		fade.Dispose();
	}

	#region ICommunicant implementation

	public void RegisterEventDispatcher (IEventDispatcher eventDispatcher)
	{
		this.eventDispatcher = eventDispatcher;
	}

	#endregion

	#region IDestructable implementation

	public void Dispose ()
	{
		Unload ();
	}

	public void Unload ()
	{
		if(gameObject != null)
		{
			Destroy(gameObject);
		}
	}

	#endregion


}
