using UnityEngine;
using Utils;

/// <summary>
/// Reports the counts of the board that just stopped. No analytics service is attached, so the
/// report goes to the log.
/// </summary>
public class AnalyticComponent : MonoBehaviour
{
    public void OnStoppedBoard()
    {
        var board = Dependencies.Get<GameboardStatusManager>().ActiveGameboard;
        Debug.Log("[Analytics] Gameboard " + board.ID + " stopped after " + (board.StopTime - board.StartTime) + "s: started "
            + (board.NumTimesStarted + board.NumTimesStartedSession) + ", started after finish "
            + (board.NumTimesStartedAfterFinish + board.NumTimesStartedAfterFinishSession) + ", stopped "
            + (board.NumTimesStopped + board.NumTimesStoppedSession) + ", finished "
            + (board.NnumTimesFinished + board.NumTimesFinishedSession));
    }
}
