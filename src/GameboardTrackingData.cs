/*
 * Tracks one board's start, stop and finish counts as loaded totals plus per-session increments,
 * kept in PlayerPrefs under keys built from a name and the board ID. Start and Stop form a guarded
 * pair around the Active flag and record Time.time. Dispose saves the counts, and Reset saves them
 * and then folds the session counts into the totals. Totals are read from PlayerPrefs only in the
 * constructor.
 */
using System;
using UnityEngine;
using Utils;

/// <summary>
/// Counts for one board: totals loaded from PlayerPrefs at construction, plus session counts that
/// are added on top when saved.
/// </summary>
public class GameboardTrackingData : IDisposable
{
    public readonly int ID;
    public int NumTimesStarted;
    public int NumTimesStartedAfterFinish;
    public int NumTimesStopped;
    /// <summary>
    /// Total finishes loaded at construction; the manager's IsCompleted ignores this and uses the
    /// session count instead.
    /// </summary>
    public int NnumTimesFinished;

    public GameboardTrackingData(int id)
    {
        this.ID = id;
        // A missing key gives 0, so a board never played before starts with zero totals.
        this.NumTimesStarted = PlayerPrefs.HasKey("num_times_started_" + id) ? PlayerPrefs.GetInt("num_times_started_" + id) : 0;
        this.NumTimesStartedAfterFinish = PlayerPrefs.HasKey("num_times_started_after_finish_" + id) ? PlayerPrefs.GetInt("num_times_started_after_finish_" + id) : 0;
        this.NumTimesStopped = PlayerPrefs.HasKey("num_times_stopped_" + id) ? PlayerPrefs.GetInt("num_times_stopped_" + id) : 0;
        this.NnumTimesFinished = PlayerPrefs.HasKey("num_times_finished_" + id) ? PlayerPrefs.GetInt("num_times_finished_" + id) : 0;

        // -1 marks a time that has not been recorded yet, since Time.time itself is never
        // negative.
        this.StartTime = -1;
        this.StopTime = -1;
        this.NumTimesStartedSession = 0;
        this.NumTimesStartedAfterFinishSession = 0;
        this.NumTimesStoppedSession = 0;
        this.NumTimesFinishedSession = 0;
        this.Active = false;
    }

    public float StartTime
    {
        get;
        private set;
    }

    public float StopTime
    {
        get;
        private set;
    }

    public int NumTimesStartedSession
    {
        get;
        private set;
    }

    public int NumTimesStartedAfterFinishSession
    {
        get;
        private set;
    }

    public int NumTimesStoppedSession
    {
        get;
        private set;
    }

    public int NumTimesFinishedSession
    {
        get;
        private set;
    }

    public bool Active
    {
        get;
        private set;
    }

    /// <summary>
    /// Writes the loaded total plus the session count for each key. Example: 4 starts loaded and 2
    /// this session writes 6.
    /// </summary>
    public void Dispose()
    {
        PlayerPrefs.SetInt("num_times_started_" + this.ID, this.NumTimesStarted + this.NumTimesStartedSession);
        PlayerPrefs.SetInt("num_times_started_after_finish_" + this.ID, this.NumTimesStartedAfterFinish + this.NumTimesStartedAfterFinishSession);
        PlayerPrefs.SetInt("num_times_stopped_" + this.ID, this.NumTimesStopped + this.NumTimesStoppedSession);
        PlayerPrefs.SetInt("num_times_finished_" + this.ID, this.NnumTimesFinished + this.NumTimesFinishedSession);
    }
    
    /// <summary>
    /// Saves first and moves the session counts into the totals before they are cleared. Active and
    /// the times are left untouched.
    /// </summary>
    public void Reset()
    {
        this.Dispose();
        this.NumTimesStarted += this.NumTimesStartedSession;
        this.NumTimesStartedAfterFinish += this.NumTimesStartedAfterFinishSession;
        this.NumTimesStopped += this.NumTimesStoppedSession;
        this.NnumTimesFinished += this.NumTimesFinishedSession;

        this.NumTimesStartedSession = 0;
        this.NumTimesStartedAfterFinishSession = 0;
        this.NumTimesStoppedSession = 0;
        this.NumTimesFinishedSession = 0;
    }

    public void Start()
    {
        if (!this.Active)
        {
            // Only the first start in a session counts as a plain start, and every later one
            // counts as a start after finish. Example: start, stop, start gives session counts of
            // 1 and 1.
            if (this.NumTimesStartedSession <= 0)
            {
                this.NumTimesStartedSession++;
            }
            else
            {
                this.NumTimesStartedAfterFinishSession++;
            }

            // StopTime goes back to -1 while the board runs.
            this.StartTime = Time.time;
            this.StopTime = -1;
            this.Active = true;
        }
    }

    public void Stop(bool finished)
    {
        // Stopping an inactive board is ignored, so repeated stops cannot add extra counts.
        if (this.Active)
        {
            if (finished)
            {
                this.NumTimesFinishedSession++;
            }
            else
            {
                this.NumTimesStoppedSession++;
            }

            this.StopTime = Time.time;
            this.Active = false;
        }
    }

    public void SetCompleted()
    {
        // Marks completion without any Start or Stop, and only if no finish has been counted this
        // session, so the count reaches at most 1 this way.
        if(this.NumTimesFinishedSession <= 0)
        {
            this.NumTimesFinishedSession++;
        }
    }
}
