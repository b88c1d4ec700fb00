/*
 * Starts a full-screen movie from path when the scene starts, then one end-of-frame later asks the
 * registered dispatcher to go to the main menu.
 */
using System.Collections;
using UnityEngine;
using Utils;

public class Play : MonoBehaviour, ICommunicant
{
    [SerializeField]
    private string path;

    private IEventDispatcher eventDispatcher;

    /// <summary>
    /// Must be called before Start, since GoToMainMenu uses the stored dispatcher.
    /// </summary>
    public void RegisterEventDispatcher(IEventDispatcher eventDispatcher)
    {
        this.eventDispatcher = eventDispatcher;
    }

    // Use this for initialization
    void Start()
    {
        StartCoroutine(PlayHandheldMovie());
    }

    IEnumerator PlayHandheldMovie()
    {
        Handheld.PlayFullScreenMovie(path, Color.white, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.AspectFill);
        yield return new WaitForEndOfFrame();
        GoToMainMenu();
    }

    void GoToMainMenu()
    {
        eventDispatcher.Invoke<StateEvents.GoToMainMenuEvent>(new StateEvents.GoToMainMenuEvent());
    }
}
