/*
 * On click, stores 0 under selectedLvl and runs a Fade started with (1, 1, true). When that
 * completes, the Fade is restarted with (0, 1, true), GoToSettingsMenuEvent is dispatched, and the
 * Fade is disposed after the second completion.
 */
using UnityEngine;
using Utils;

public class SettingsButton : Utils.Button, ICommunicant
{
    IEventDispatcher eventDispatcher;

    Fade fader;

    protected override void OnClick()
    {
        base.OnClick();

        PlayerPrefs.SetInt("selectedLvl", 0);
        
        fader = new Fade();
        fader.Start(1, 1, true);
        fader.onFadeCompleteEvent += LoadSettingsEvent;
    }

    private void LoadSettingsEvent()
    {
        fader.Start(0, 1, true);
        // Swapping the handler makes the second completion dispose the Fade instead of dispatching
        // the event again.
        fader.onFadeCompleteEvent -= LoadSettingsEvent;
        fader.onFadeCompleteEvent += DisposeFadeEvent;

        eventDispatcher.Invoke(new StateEvents.GoToSettingsMenuEvent());
    }

    void DisposeFadeEvent()
    {
        fader.Dispose();
    }

    public void RegisterEventDispatcher(IEventDispatcher eventDispatcher)
    {
        this.eventDispatcher = eventDispatcher;
    }

    
}
