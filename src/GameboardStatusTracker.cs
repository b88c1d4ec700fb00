/*
 * Ties a gameboard object's enabled lifetime to the status manager. Enabling starts the board
 * found in its parents, and disabling stops that board and notifies the analytics component. A
 * GameboardCompletionEvent received while enabled makes the stop count as a finish instead of a
 * plain stop.
 */
using UnityEngine;

using Utils;

public class GameboardStatusTracker : MonoBehaviour
{
    private GameboardStatusManager statusManager;
    private int gameboardId;
    /// <summary>
    /// Set by the completion event and cleared on enable, so each play reports its own finish.
    /// </summary>
    private bool finished;

    [SerializeField]
    private AnalyticComponent analyticComponent;

    protected void Awake()
    {
        this.statusManager = Dependencies.Get<GameboardStatusManager>();
        // Awake runs before OnEnable, so the ID is ready when the first start happens.
        this.gameboardId = this.GetComponentInParent<Gameboard>().ID;
    }

    protected void OnEnable()
    {
        this.finished = false;
        GlobalEvents.AddListener<GameboardCompletionEvent>(this.OnGameboardCompletedEvent);

        this.statusManager.StartGameboard(this.gameboardId);
    }

    protected void OnDisable()
    {
        GlobalEvents.RemoveListener<GameboardCompletionEvent>(this.OnGameboardCompletedEvent);
        this.statusManager.StopGameboard(this.gameboardId, this.finished);

        this.analyticComponent.OnStoppedBoard();
    }

    private void OnGameboardCompletedEvent(GameboardCompletionEvent evt)
    {
        this.finished = true;
    }
}
