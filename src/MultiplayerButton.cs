/*
 * On click, stops all audio and runs a Fade started with (1, 1, true). When that completes, the
 * same Fade is restarted with (0, 2, true), GoToMultiplayerEvent is dispatched, and the Fade is
 * disposed after the second completion.
 */
using UnityEngine;
using Utils;

public class MultiplayerButton : Utils.Button, ICommunicant
{
    /// <summary>
    /// Must be set through RegisterEventDispatcher before a click, because GoToMultiplayer calls it
    /// directly.
    /// </summary>
    IEventDispatcher eventDispatcher;

    Fade fade;

    public void RegisterEventDispatcher(IEventDispatcher eventDispatcher)
    {
        this.eventDispatcher = eventDispatcher;
    }

    protected override void OnClick()
    {
        base.OnClick();
        audioManager.StopAll();
        FadeOut();
    }

    private void FadeOut()
    {
        fade = new Fade();
        fade.Start(1, 1, true);
        fade.onFadeCompleteEvent += OnFadeCompleteEvent;
    }

    private void OnFadeCompleteEvent()
    {
        // Unsubscribing first ensures the second completion reaches only DisposeFade.
        fade.onFadeCompleteEvent -= OnFadeCompleteEvent;
        FadeIn();
        GoToMultiplayer();
    }

    private void FadeIn()
    {
        fade.Start(0, 2, true);
        fade.onFadeCompleteEvent += DisposeFade;
    }

    private void DisposeFade()
    {
        fade.onFadeCompleteEvent -= DisposeFade;
        fade.Dispose();
    }

    private void GoToMultiplayer()
    {
        eventDispatcher.Invoke(new StateEvents.GoToMultiplayerEvent());
    }
}
