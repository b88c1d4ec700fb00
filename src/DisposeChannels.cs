/*
 * Silences audio whenever the game navigates between screens. Each of eleven navigation events
 * goes to StartDisposer, which either stops sounds or disposes the AudioManager's channels,
 * depending on a serialized flag. The event dispatcher must be injected through
 * RegisterEventDispatcher before Start, because Start subscribes only when one is set. The
 * AudioManager comes from the shared Dependencies registry in Awake. OnDisable removes every
 * listener and OnEnable adds them back after the first Start, so there is one subscription per
 * event while the component is enabled.
 */
using UnityEngine;

using StateEvents;
using Utils;

public class DisposeChannels : MonoBehaviour, ICommunicant
{
	private IEventDispatcher eventDispatcher;
	private AudioManager audioManager;

	/// <summary>
	/// True stops sounds through AudioManager.StopAll; false disposes the manager's channels
	/// instead.
	/// </summary>
	[SerializeField]
	private bool stopInsteadOfDispose;

	/// <summary>
	/// Passed only to StopAll as its second argument, so it has no effect when channels are
	/// disposed.
	/// </summary>
	[SerializeField]
	private bool onlyLoops;

	/// <summary>
	/// Set by Start so that OnEnable re-subscribes only after the first Start, not on the first
	/// enable when Start will subscribe anyway.
	/// </summary>
	private bool started;

	public void RegisterEventDispatcher(IEventDispatcher eventDispatcher)
	{
		this.eventDispatcher = eventDispatcher;
	}

	private void Awake()
	{
		audioManager = Dependencies.Get<AudioManager>();
	}

	private void Start()
	{
		started = true;
		// With no dispatcher injected yet, nothing is subscribed; a later disable and enable cycle
		// calls Start again and subscribes then.
		if (eventDispatcher != null)
		{
			eventDispatcher.AddListener<GoToMainMenuEvent>(StartDisposer);

			eventDispatcher.AddListener<GoToIAPMenuEvent>(StartDisposer);
			eventDispatcher.AddListener<GoToMoreAppsEvent>(StartDisposer);
			eventDispatcher.AddListener<GoToSettingsMenuEvent>(StartDisposer);

			eventDispatcher.AddListener<GoToGameboardOneEvent>(StartDisposer);
			eventDispatcher.AddListener<GoToGameboardTwoEvent>(StartDisposer);
			eventDispatcher.AddListener<GoToGameboardThreeEvent>(StartDisposer);
			eventDispatcher.AddListener<GoToGameboardFourEvent>(StartDisposer);
			eventDispatcher.AddListener<GoToGameboardFiveEvent>(StartDisposer);

			eventDispatcher.AddListener<GoToTutorialEvent>(StartDisposer);
			eventDispatcher.AddListener<GoToMultiplayerEvent>(StartDisposer);
		}
	}

	/// <summary>
	/// Adds back the listeners that OnDisable removed; on the first enable Start adds them.
	/// </summary>
	private void OnEnable()
	{
		if (started)
		{
			Start();
		}
	}

	private void OnDisable()
	{
		// Mirrors Start: if no dispatcher was injected, nothing was subscribed, so there is
		// nothing to remove.
		if (eventDispatcher != null)
		{
			eventDispatcher.RemoveListener<GoToMainMenuEvent>(StartDisposer);
			eventDispatcher.RemoveListener<GoToIAPMenuEvent>(StartDisposer);
			eventDispatcher.RemoveListener<GoToMoreAppsEvent>(StartDisposer);
			eventDispatcher.RemoveListener<GoToSettingsMenuEvent>(StartDisposer);
			eventDispatcher.RemoveListener<GoToGameboardOneEvent>(StartDisposer);
			eventDispatcher.RemoveListener<GoToGameboardTwoEvent>(StartDisposer);
			eventDispatcher.RemoveListener<GoToGameboardThreeEvent>(StartDisposer);
			eventDispatcher.RemoveListener<GoToGameboardFourEvent>(StartDisposer);
			eventDispatcher.RemoveListener<GoToGameboardFiveEvent>(StartDisposer);
			eventDispatcher.RemoveListener<GoToTutorialEvent>(StartDisposer);
			eventDispatcher.RemoveListener<GoToMultiplayerEvent>(StartDisposer);
		}
	}

	/// <summary>
	/// The event's content is not read; every navigation event gets the same handling.
	/// </summary>
	private void StartDisposer(IStateEvent evt)
	{
		Debug.Log("Disposing/stopping sounds");

		if (stopInsteadOfDispose) {
			StopAllSounds();
		} else {
			DisposeAllChannels();
		}
	}

	private void StopAllSounds()
	{
		Debug.Log("[DisposeChannels] Stopping of current AudioChannels");
		audioManager.StopAll(true, onlyLoops);
	}

	private void DisposeAllChannels()
	{
		Debug.Log("[DisposeChannels] Disposing of current AudioChannels");

		audioManager.Dispose();
	}
}
