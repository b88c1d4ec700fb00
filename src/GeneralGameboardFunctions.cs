/*
 * Counts "CompletedGameboard" keys that arrive as animation start or stop events from the assigned
 * LocalEvents. When the count reaches completeEventsRequired, it runs a completion sequence: it
 * raises back-button and music-muzzle global events, optionally plays a completion sound, and
 * after completionDelay seconds starts a fade. When that first fade completes, the music is reset,
 * a second fade starts and GameboardCompletionEvent is raised. The second fade's completion
 * disposes the Fade. Listeners exist only while the component is enabled.
 */
using UnityEngine;
using Utils;

public class GeneralGameboardFunctions : MonoBehaviour
{
    [SerializeField] private int completeEventsRequired = 1;

    [SerializeField] private LocalEvents[] localEvents;

    [SerializeField] private bool logStopEvents = false;
    [SerializeField] private bool logStartEvents = false;

    [SerializeField] private AudioAsset completionAudioAsset;
    [SerializeField] private float completionDelay;

    /// <summary>
    /// Start and stop events with the completion key both count, so with completeEventsRequired at
    /// 2 one animation firing both events completes the board. The count keeps growing past the
    /// threshold, so later calls never rerun the sequence.
    /// </summary>
    private int currentCompleteEvents = 0;
    private string disableBackButtonEvent = "Disable";
    private string musicMuzzleEvent = "Muzzle";
    private string musicResetEvent = "Reset";

    private AudioManager manager;
    private Fade fade;

    private void Start()
    {
        manager = Dependencies.Get<AudioManager>();
    }

    protected void OnEnable()
    {
        for (int i = 0; i < localEvents.Length; i++)
        {
            localEvents[i].AddListener<AnimationStartEvent>(AnimationStartEvents);
            localEvents[i].AddListener<AnimationStopEvent>(AnimationStopEvents);
        }
    }

    protected void OnDisable()
    {
        for (int i = 0; i < localEvents.Length; i++)
        {
            localEvents[i].RemoveListener<AnimationStartEvent>(AnimationStartEvents);
            localEvents[i].RemoveListener<AnimationStopEvent>(AnimationStopEvents);
        }
    }

    private void AnimationStopEvents(AnimationStopEvent evt)
    {
        if (logStopEvents) Debug.Log("[Animation Stop Event] " + evt.Key);

        switch (evt.Key)
        {
            case "CompletedGameboard":
                CompletedGameboard();
                break;
        }
    }
    private void AnimationStartEvents(AnimationStartEvent evt)
    {
        if (logStartEvents) Debug.Log("[Animation Start Event] " + evt.Key);

        switch (evt.Key)
        {
            case "CompletedGameboard":
                CompletedGameboard();
                break;
        }
    }

    public void CompletedGameboard()
    {
        // Only the call that reaches the threshold runs the completion sequence.
        currentCompleteEvents++; if (currentCompleteEvents == completeEventsRequired)
        {
            GlobalEvents.Invoke<BackButtonCompletionEvent>(new BackButtonCompletionEvent(disableBackButtonEvent));

            GlobalEvents.Invoke<MuzzleBackgroundMusicEvent>(new MuzzleBackgroundMusicEvent(musicMuzzleEvent));

            if (completionAudioAsset != null)
            {
                manager.Play(completionAudioAsset, false);
            }

            // Invoke finds FadeOut by its name, so renaming that method stops the fade from ever
            // starting.
            Invoke("FadeOut", completionDelay);
        }
    }

    private void FadeOut()
    {
        fade = new Fade();
        fade.Start(1, 0.5f, true);

        fade.onFadeCompleteEvent += SendCompleteEvent;
    }

    private void SendCompleteEvent()
    {
        GlobalEvents.Invoke<MuzzleBackgroundMusicEvent>(new MuzzleBackgroundMusicEvent(musicResetEvent));

        // Unsubscribing before the second Start keeps that fade's completion from running this
        // method again; DisposeFadeEvent handles it instead.
        fade.onFadeCompleteEvent -= SendCompleteEvent;
        fade.Start(0, 0.5f, true);
        fade.onFadeCompleteEvent += DisposeFadeEvent;

        GlobalEvents.Invoke<GameboardCompletionEvent>(new GameboardCompletionEvent());
    }

    private void DisposeFadeEvent()
    {
        fade.Dispose();
    }
}
