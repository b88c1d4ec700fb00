/*
 * A click on an unlocked button stops audio, stores gameboard under the selectedLvl PlayerPrefs
 * key, locks the button, sets the static buttonClicked flag and fades out. When the fade-out
 * completes, the fade-in starts, the gameboard's event is dispatched and buttonClicked is cleared.
 * The Fade is disposed after the fade-in, and the button stays locked until SetLock(false).
 */
using UnityEngine;
using Utils;
using StateEvents;


public class MainMenuButton : Button, ICommunicant
{
	public static bool buttonClicked;
	const string TAPPARTICLES = "TapParticles";
	[SerializeField]
	int gameboard;
	[SerializeField]
	bool locked;
	IEventDispatcher eventDispatcher;

	Fade fade;

	[SerializeField]
	bool withFade;

	protected override void Awake ()
	{
		base.Awake();
	}

	protected override void OnClick ()
	{
		if(!locked)
		{
			audioManager.StopAll(true, false);

			PlayerPrefs.SetInt("selectedLvl",gameboard);
			locked = true;

			buttonClicked = true;

			FadeOut();

		}
	}


	void FadeOut ()
	{
		fade = new Fade();
		fade.Start(1f,1f,true);
		fade.onFadeCompleteEvent += OnFadeCompleteEvent;
	}

	void OnFadeCompleteEvent ()
	{
		// Unsubscribed first because FadeIn reuses the same Fade, whose next completion must reach
		// only DisposeFade.
		fade.onFadeCompleteEvent -= OnFadeCompleteEvent;
		FadeIn();
		SendGameboardEventByID(gameboard);
		buttonClicked = false;
	}

	void FadeIn ()
	{
		fade.Start( 0f , 2f , true );
		fade.onFadeCompleteEvent+= DisposeFade;
	}

	void DisposeFade ()
	{
		fade.onFadeCompleteEvent -= DisposeFade;
		fade.Dispose();
	}

	#region ICommunicant implementation
	public void RegisterEventDispatcher (IEventDispatcher eventDispatcher)
	{
		this.eventDispatcher = eventDispatcher;
	}
	#endregion

	public void SetLock (bool isLocked)
	{
		locked = isLocked;
	}

	void SendGameboardEventByID(int id)
	{
		// Ids 1 to 5 map to boards one to five, 6 to the tutorial and 7 to multiplayer; any other
		// id, 0 included, goes to board one, while currentGameboard keeps the raw id.
		GameboardStatus.currentGameboard = id;
		switch (id)
		{
			case 1:
			eventDispatcher.Invoke<GoToGameboardOneEvent>(new GoToGameboardOneEvent());

			break;
			case 2:
			eventDispatcher.Invoke<GoToGameboardTwoEvent>(new GoToGameboardTwoEvent());

			break;
			case 3:
			eventDispatcher.Invoke<GoToGameboardThreeEvent>(new GoToGameboardThreeEvent());

			break;
			case 4:
			eventDispatcher.Invoke<GoToGameboardFourEvent>(new GoToGameboardFourEvent());

			break;
			case 5:
			eventDispatcher.Invoke<GoToGameboardFiveEvent>(new GoToGameboardFiveEvent());

			break;
			case 6:
			eventDispatcher.Invoke<GoToTutorialEvent>(new GoToTutorialEvent());

			break;
			case 7:
			eventDispatcher.Invoke<GoToMultiplayerEvent>(new GoToMultiplayerEvent());

			break;
			default:
			eventDispatcher.Invoke<GoToGameboardOneEvent>(new GoToGameboardOneEvent());
			break;
		}

	}
}
