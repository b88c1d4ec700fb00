/*
 * On click, runs a Fade started with (1, 1, true). When it completes, the Fade is restarted with
 * (0, 2, true), GoToTutorialEvent is dispatched, and the Fade is disposed after the second
 * completion.
 */
using UnityEngine;
using Utils;

public class TutorialButton : Utils.Button, ICommunicant
{
    IEventDispatcher eventDispatcher;

    Fade fade;

    public void RegisterEventDispatcher(IEventDispatcher eventDispatcher)
    {
        this.eventDispatcher = eventDispatcher;
    }

    protected override void OnClick()
    {
        base.OnClick();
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
        GoToTutorial();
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

    private void GoToTutorial()
    {
        eventDispatcher.Invoke(new StateEvents.GoToTutorialEvent());
    }
}
