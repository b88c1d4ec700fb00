/*
 * Keeps play statistics for sixteen gameboards with IDs 1 to 16, each backed by a
 * GameboardTrackingData that loads and saves its own counts. StartGameboard marks one board active
 * and remembers it as ActiveGameboard, and StopGameboard acts only on that remembered board. A
 * board counts as completed once its session finish count is above zero. Stop(true) and
 * SetCompleted can raise that count, and ResetCompletion clears it. Dispose writes every board's
 * counts back to storage.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Utils;

public class GameboardStatusManager : IDependency, IDisposable
{
    private Dictionary<int, GameboardTrackingData> gameboards;

    public GameboardStatusManager()
    {
        this.gameboards = new Dictionary<int, GameboardTrackingData>();
        // Boards are numbered from 1, so i = 0 creates board 1 and i = 15 creates board 16.
        for(int i = 0; i < 16; ++i)
        {
            this.gameboards.Add(i + 1, new GameboardTrackingData(i + 1));
        }
    }

    public IEnumerable<GameboardTrackingData> Gameboards
    {
        get
        {
            return this.gameboards.Values;
        }
    }

    public GameboardTrackingData ActiveGameboard
    {
        get;
        private set;
    }

    public bool CompletedAll
    {
        get
        {
            var completedAll = true;
            // Checks IDs 1 through Count, which matches the keys created in the constructor; a
            // single incomplete board makes the result false.
            for (int i = 0; i < this.gameboards.Count; ++i)
            {
                if (!this.IsCompleted(i + 1))
                {
                    completedAll = false;
                }
            }

            return completedAll;
        }
    }

    public int NumCompleted
    {
        get
        {
            int numCompleted = 0;
            for (int i = 0; i < this.gameboards.Count; ++i)
            {
                if (this.IsCompleted(i + 1))
                {
                    ++numCompleted;
                }
            }

            return numCompleted;
        }
    }

    public void Dispose()
    {
        foreach(var gb in this.gameboards.Values)
        {
            gb.Dispose();
        }
    }

    /// <summary>
    /// Starting a board that is already active only logs, and an ID with no board does nothing.
    /// ActiveGameboard is replaced without stopping the previously active board.
    /// </summary>
    public void StartGameboard(int gameboardId)
    {
        foreach (var pair in this.gameboards)
        {
            if (pair.Key == gameboardId)
            {
                if (!pair.Value.Active)
                {
                    this.ActiveGameboard = pair.Value;
                    this.ActiveGameboard.Start();
                    UnityEngine.Debug.Log("[GameboardStatus] Started gameboard: " + gameboardId);
                }
                else
                {
                    UnityEngine.Debug.Log("[GameboardStatus] Unable to start gameboard: " + gameboardId);
                }

                break;
            }
        }
    }

    /// <summary>
    /// Only the board last started, and only while it is still active, is stopped; finished decides
    /// whether this counts as a finish or a plain stop. Example: start 3 then stop 5 logs a warning
    /// and changes nothing.
    /// </summary>
    public void StopGameboard(int gameboardId, bool finished)
    {
        if (this.ActiveGameboard.ID == gameboardId && this.ActiveGameboard.Active)
        {
            if (finished)
            {
                UnityEngine.Debug.Log("[GameboardStatus] Finished gameboard: " + gameboardId);
            }

            this.ActiveGameboard.Stop(finished);
            UnityEngine.Debug.Log("[GameboardStatus] Stopped gameboard: " + gameboardId);
        }
        else
        {
            UnityEngine.Debug.LogWarning("[GameboardStatus] Unable to stop gameboard: " + gameboardId);
        }
    }

    public void ResetCompletion()
    {
        foreach(var gameboard in this.gameboards.Values)
        {
            gameboard.Reset();
        }
    }

    /// <summary>
    /// Linear search over the boards by ID; the board's SetCompleted only raises its session finish
    /// count from 0 to 1.
    /// </summary>
    public void SetCompleted(int gameboardId)
    {
        GameboardTrackingData data = null;

        foreach (var d in this.Gameboards)
        {
            if (d.ID == gameboardId)
            {
                data = d;
                break;
            }
        }

        data.SetCompleted();
    }

    /// <summary>
    /// Reads the session finish count only, so loaded totals from earlier sessions do not count; an
    /// unknown ID returns false.
    /// </summary>
    public bool IsCompleted(int gameboardId)
    {
        foreach (var d in this.Gameboards)
        {
            if (d.ID == gameboardId)
            {
                return d.NumTimesFinishedSession > 0;
            }
        }

        return false;
    }
}
