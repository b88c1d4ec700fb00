/*
 * Drives a state graph of prefab-backed nodes through a LocalEvents dispatcher and checks which
 * prefab instances exist after events, taps and Escape. GameTest helpers build the graph: Prefab
 * registers a prefab, Node and Link make nodes and conditional links, and Run returns the
 * dispatcher the test raises events on. Live looks for an instantiated clone by name. Listeners
 * reads the dispatcher's private listener table by reflection, so tests can count subscriptions
 * per event type across node changes.
 */
using System.Collections;
using System.Linq;
using System.Reflection;
using Graphs;
using StateEvents;
using UnityEngine;
using Utils;
using Xunit;

public class NavigationTests : GameTest
{
    /// <summary>
    /// Holds the dispatcher returned by Run; Listeners reads it, so a test must assign it before
    /// counting.
    /// </summary>
    private LocalEvents dispatcher;

    /// <summary>
    /// Unity appends "(Clone)" to instantiated prefabs, so a node counts as live only while its
    /// instance exists under that name.
    /// </summary>
    private static bool Live(string name)
    {
        return GameObject.Find(name + "(Clone)") != null;
    }

    /// <summary>
    /// Reads LocalEvents' private "dispatcher" field, then that EventDispatcher's private
    /// "listeners" dictionary keyed by event type, and returns the list length for T, or 0 when T
    /// has no entry yet; it breaks if either private field is renamed.
    /// </summary>
    private int Listeners<T>()
    {
        var inner = typeof(LocalEvents).GetField("dispatcher", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dispatcher);
        var all = (IDictionary)typeof(EventDispatcher).GetField("listeners", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(inner);
        return all.Contains(typeof(T)) ? ((IList)all[typeof(T)]).Count : 0;
    }

    [Fact]
    public void IntroMovieLeadsToMenuWhoseButtonFadesToTheBoardAndEscapeReturns()
    {
        // Kept so Db can read the mixer's attenuation midway through the fade.
        var mixer = Mixer();
        MainCamera();
        Prefab("Intro", go => Add<Play>(go, "path", "intro.mp4"));
        Prefab("Menu", go =>
        {
            Add<DisposeChannels>(go);
            var button = new GameObject("Board1");
            button.transform.SetParent(go.transform);
            button.transform.position = new Vector3(2, 1, 0);
            Add<MainMenuButton>(button, "gameboard", 1, "area", button.AddComponent<BoxCollider2D>());
        });
        Prefab("Board", go => Add<ExitGame>(go));
        // Only intro is passed true, making it the starting node.
        Node intro = Node("Intro", true), menu = Node("Menu"), board = Node("Board");
        Link(intro, menu, On<GoToMainMenuEvent>());
        Link(menu, board, On<GoToGameboardOneEvent>());
        Link(board, menu, On<GoToMainMenuEvent>());
        var events = Run(intro, menu, board);
        EngineHost.RunFrame();
        Assert.Equal("PlayFullScreenMovie intro.mp4", EngineHost.Log.Single());
        Assert.True(Live("Menu") && !Live("Intro"));

        // switched off and on again, the menu still drops its sounds on navigation
        var disposer = GameObject.Find("Menu(Clone)").GetComponent<DisposeChannels>();
        EngineHost.RunFrame();
        disposer.enabled = false;
        disposer.enabled = true;
        var song = Asset("song");
        Dependencies.Get<AudioManager>().Play(song, true);
        // No link leaves the menu on GoToMoreAppsEvent, yet the song still stops, so
        // DisposeChannels reacts to the event itself rather than to a node change.
        events.Invoke(new GoToMoreAppsEvent());
        Assert.False(Dependencies.Get<AudioManager>().IsPlaying(song));
        var music = Dependencies.Get<AudioManager>().Play(Asset("music"), true);
        // Lands on the Board1 collider at (2, 1, 0), whose button carries gameboard 1.
        TapAt(new Vector3(2, 1, 0));
        // At 0.5 s the change is halfway: fade alpha near 0.5, mixer between -50 and -30 dB, menu
        // still alive but the music's channel already released; after 0.6 s more the board has
        // replaced it and selectedLvl holds 1.
        Seconds(0.5f);
        var fade = GameObject.Find("Fade").GetComponent<UnityEngine.UI.Image>();
        Assert.InRange(fade.color.a, 0.4f, 0.6f);
        Assert.InRange(Db(mixer), -50, -30);
        Assert.True(Live("Menu") && !music.IsClaimed);
        Seconds(0.6f);
        Assert.True(Live("Board") && !Live("Menu"));
        Assert.Equal(1, PlayerPrefs.GetInt("selectedLvl"));

        // The only link out of the board is on GoToMainMenuEvent, so Escape reaching the menu
        // shows ExitGame sends through that link.
        Escape();
        Assert.True(Live("Menu") && !Live("Board"));
    }

    [Fact]
    public void LinkWithSeveralConditionsIsTakenWhenAllHold()
    {
        Prefab("B", go => { });
        var timed = ScriptableObject.CreateInstance<TimedCondition>();
        EngineHost.SetField(timed, "delay", 1f);
        Node a = Node(null, true), b = Node("B");
        // One link with three conditions: an event, a 1 s timer and a second event.
        Link(a, b, On<GoToMainMenuEvent>(), timed, On<GoToTutorialEvent>());
        dispatcher = Run(a, b);

        dispatcher.Invoke(new GoToMainMenuEvent());
        // After the first event and 1.1 s two conditions hold, yet the node must not change until
        // the third arrives.
        Seconds(1.1f);
        Assert.False(Live("B"));
        dispatcher.Invoke(new GoToTutorialEvent());
        EngineHost.RunFrame();
        Assert.True(Live("B"));
    }

    [Fact]
    public void NodeLeftAndEnteredAgainKeepsOneListenerPerCondition()
    {
        // Neither node has a prefab, so only listener bookkeeping is observed.
        Node a = Node(null, true), b = Node(null);
        Link(a, b, On<GoToMainMenuEvent>());
        // Two conditions on the same event type register two listeners, hence the expected count
        // of 2.
        Link(b, a, On<GoToTutorialEvent>(), On<GoToTutorialEvent>());
        dispatcher = Run(a, b);

        // Three round trips: entering a node must add its outgoing listeners and leaving must
        // remove them, so counts stay at 1/0 and 0/2 every pass instead of growing.
        for (int i = 0; i < 3; i++)
        {
            Assert.Equal(1, Listeners<GoToMainMenuEvent>());
            Assert.Equal(0, Listeners<GoToTutorialEvent>());
            dispatcher.Invoke(new GoToMainMenuEvent());
            EngineHost.RunFrame();
            Assert.Equal(0, Listeners<GoToMainMenuEvent>());
            Assert.Equal(2, Listeners<GoToTutorialEvent>());
            dispatcher.Invoke(new GoToTutorialEvent());
            EngineHost.RunFrame();
        }
    }

    [Fact]
    public void UnknownEventTypeNameInAButtonSendsNothingAndLogs()
    {
        MainCamera();
        Prefab("A", go =>
        {
            Add<AndroidBackButton>(go, "event", "StateEvents.NoSuchEvent");
            Add<Alverix.EventSenderButton>(go, "event", "StateEvents.NoSuchEvent", "area", go.AddComponent<BoxCollider2D>());
        });
        var errors = new System.Collections.Generic.List<string>();
        // Collects only exception-level messages.
        Application.logMessageReceived += (message, trace, type) => { if (type == LogType.Exception) errors.Add(message); };
        Node a = Node("A", true), b = Node(null);
        Link(a, b, On<GoToMainMenuEvent>());
        dispatcher = Run(a, b);

        // The tap reaches the EventSenderButton and Escape the AndroidBackButton; each type lookup
        // fails with one logged exception, so A stays and two errors are recorded.
        TapAt(Vector3.zero);
        Escape();
        Assert.True(Live("A"));
        Assert.Equal(2, errors.Count);
        Assert.Contains("No type found for event: StateEvents.NoSuchEvent", errors[0]);
    }
}
