/*
 * Awake saves and clears every board's session counts, so the completion status it then logs reads
 * false.
 */
using UnityEngine;
using Utils;

public class GameboardCompletionReset : MonoBehaviour
{
    protected void Awake()
    {
        var gameboardStatusManager = Dependencies.Get<GameboardStatusManager>();

        gameboardStatusManager.ResetCompletion();

        Debug.Log("[GameboardStatusManager] status of all gameboards = " + gameboardStatusManager.CompletedAll);
    }
}
