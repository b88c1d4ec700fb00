/*
 * On Escape release, quits through Deblocking in the main menu, or dispatches GoToMainMenuEvent
 * elsewhere. A WebViewEvent with Key Open blocks this until one with Key Closed.
 */
using UnityEngine;
using Utils;
using StateEvents;

public class ExitGame : MonoBehaviour, ICommunicant
{
	IEventDispatcher eventDispatcher;
	[SerializeField]
	bool inMainMenu;
	bool isLocked;
	void OnEnable ()
	{
		GlobalEvents.AddListener <WebViewEvent>(LockExit);
	}

	void OnDisable ()
	{
		GlobalEvents.RemoveListener <WebViewEvent>(LockExit);
	}

	void LockExit (WebViewEvent evt)
	{
		Debug.Log (evt.Key);
		if (evt.Key == "Open") {
			isLocked = true;
		} else if (evt.Key == "Closed") {
			isLocked = false;
		}
	}


	void Update ()
	{
		if (Input.GetKeyUp (KeyCode.Escape) && !isLocked ) {
			if (inMainMenu) {
				Debug.Log ("Quit Game");
				Deblocking.instance.ReturnMain (true);
			} else if (!inMainMenu) {
				Debug.Log ("Exit Gameboard");
				// eventDispatcher is set only by RegisterEventDispatcher, which must run before
				// Escape is released outside the main menu.
				eventDispatcher.Invoke<GoToMainMenuEvent>(new GoToMainMenuEvent());
			}
		}
	}

	#region ICommunicant implementation

	public void RegisterEventDispatcher (IEventDispatcher eventDispatcher)
	{
		this.eventDispatcher = eventDispatcher;
	}

	#endregion
}
