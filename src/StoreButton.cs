/*
 * On click, dispatches GoToIAPMenuEvent through the dispatcher, which must first be set with
 * RegisterEventDispatcher.
 */
using UnityEngine;
using Utils;

public class StoreButton : Utils.Button, ICommunicant
{
    IEventDispatcher eventDispatcher;

    protected override void OnClick()
    {
        base.OnClick();
        eventDispatcher.Invoke(new StateEvents.GoToIAPMenuEvent());
    }

    public void RegisterEventDispatcher(IEventDispatcher eventDispatcher)
    {
        this.eventDispatcher = eventDispatcher;
    }

}
