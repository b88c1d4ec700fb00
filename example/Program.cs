/*
 * Builds the first scene by hand and then plays a fixed script against it. It creates an audio
 * mixer, a tagged camera and three inactive template objects, and registers them as resources. It
 * then makes three Graphs nodes that name those resources, links them by state events, and starts
 * a StateMachine on a scene object. After that it runs frames at 30 per second and feeds taps and
 * an Escape press in between. Device log entries and every state event are printed in the order
 * they happen.
 */
using System;
using System.Linq;
using Graphs;
using StateEvents;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Utils;

/// <summary>
/// The engine's part: builds what the first scene holds (the Graphs state machine, its nodes and
/// their prefabs), runs frames, feeds taps and Escape, and prints what the game does.
/// </summary>
public static class Program
{
    /// <summary>
    /// Index of the first EngineHost.Log entry not yet printed; Flush moves it up to Log.Count, so
    /// each entry prints once.
    /// </summary>
    static int logged;

    public static void Main()
    {
        EngineHost.Reset();
        var mixer = new AudioMixer();
        // Exposes a mixer parameter named MusicGroup at 0 before the mixer is registered as the
        // "AudioMixer" resource.
        mixer.ExposeParameter("MusicGroup", 0);
        EngineHost.RegisterResource("AudioMixer", mixer);
        // The MainCamera tag is what lets Camera.main find this camera in Tap.
        var cam = new GameObject("Main Camera") { tag = "MainCamera" };
        cam.AddComponent<Camera>();
        cam.transform.position = new Vector3(0, 0, -10);

        var intro = Prefab("Intro");
        Add<Play>(intro, "path", "Intro.mp4");

        var menu = Prefab("Menu");
        Add<DisposeChannels>(menu, "stopInsteadOfDispose", true);
        // After the name and position, the pairs set gameboard to 1 and withFade to true on the
        // button.
        var board1Button = Child<MainMenuButton>(menu, "Board1Button", -3, 0, "gameboard", 1, "withFade", true);
        Child<SettingsButton>(menu, "SettingsButton", 3, 3);
        Child<StoreButton>(menu, "StoreButton", 3, -3);

        var board = Prefab("Board1");
        Add<Gameboard>(board, "id", 1);
        Add<GameboardStatusTracker>(board, "analyticComponent", Add<AnalyticComponent>(board));
        var functions = Add<GeneralGameboardFunctions>(board, "completionDelay", 0.5f);
        // The trailing pairs set gameboardFunction to the GeneralGameboardFunctions made above and
        // delay to 2 seconds.
        Add<CompleteOnEnable>(board, "gameboardFunction", functions, "delay", 2f);
        Add<ExitGame>(board);
        var backButton = Child<BackButton>(board, "BackButton", -4, 4);
        backButton.gameObject.AddComponent<Image>();

        EngineHost.RegisterResource("Nodes/Intro", intro);
        EngineHost.RegisterResource("Nodes/Menu", menu);
        EngineHost.RegisterResource("Nodes/Board1", board);

        // Only the Intro node has entryPoint true, so StateMachine.Start enters it first. Each
        // node's last argument lists the resource paths registered just above.
        var introNode = Node("Intro", true, "Nodes/Intro");
        var menuNode = Node("Menu", false, "Nodes/Menu");
        var boardNode = Node("Gameboard 1", false, "Nodes/Board1");
        // Intro, Menu and the board form a cycle: GoToMainMenuEvent leads to the menu, and
        // GoToGameboardOneEvent leads to the board.
        Link<GoToMainMenuEvent>(introNode, menuNode);
        Link<GoToGameboardOneEvent>(menuNode, boardNode);
        Link<GoToMainMenuEvent>(boardNode, menuNode);
        var canvas = ScriptableObject.CreateInstance<StateCanvas>();
        EngineHost.SetField(canvas, "nodes", new[] { introNode, menuNode, boardNode }.ToList());

        var scene = new GameObject("Scene");
        // While the object is inactive, StateMachine's Awake waits, so the canvas is set before
        // Awake can run.
        scene.SetActive(false);
        Add<StateMachine>(scene, "stateCanvas", canvas);
        scene.SetActive(true);
        // LocalEvents exists only after activation, because StateMachine.Awake adds it.
        var dispatcher = scene.GetComponent<LocalEvents>();
        foreach (var type in typeof(IStateEvent).Assembly.GetTypes().Where(t => t.Namespace == "StateEvents"))
        {
            // Flush runs before the event line, so device output from earlier in the same frame
            // prints first.
            dispatcher.AddListener(type, () => { Flush(); Console.WriteLine("Event sent: " + type.Name); });
        }
        GlobalEvents.AddListener<GameboardCompletionEvent>(e => Console.WriteLine("Event sent: GameboardCompletionEvent"));

        Run(2);
        Console.WriteLine("> tap on the board-1 button");
        Tap(board1Button);
        Run(5);
        Console.WriteLine("> tap on the back button (locked: the board is completed)");
        Tap(backButton);
        Run(1);
        Console.WriteLine("> Escape");
        // Escape is held for Run(0.1f), which is 4 frames (i from 0 to 3), then released.
        EngineHost.SetKey(KeyCode.Escape, true);
        Run(0.1f);
        EngineHost.SetKey(KeyCode.Escape, false);
        Run(3);
        Console.WriteLine("> tap on the board-1 button");
        Tap(board1Button);
        Run(1.5f);
        Console.WriteLine("> tap on the back button");
        Tap(backButton);
        Run(3);
        Console.WriteLine("Done after " + Time.frameCount + " frames.");
    }

    /// <summary>
    /// Templates start inactive, so their components' Awake, OnEnable and Start never run on the
    /// template itself.
    /// </summary>
    static GameObject Prefab(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// The fields are read as name, value pairs. For example, ("a", 1, "b", 2) sets a to 1 and b to
    /// 2. An odd count fails at fields[i + 1].
    /// </summary>
    static T Add<T>(GameObject go, params object[] fields) where T : Component
    {
        var c = go.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
        {
            EngineHost.SetField(c, (string)fields[i], fields[i + 1]);
        }
        return c;
    }

    /// <summary>A button on a child at (x, y) with its tap area.</summary>
    static T Child<T>(GameObject parent, string name, float x, float y, params object[] fields) where T : Utils.Button
    {
        var go = new GameObject(name);
        // SetParent keeps the child's local placement, and the next line then sets the world
        // position to (x, y, 0).
        go.transform.SetParent(parent.transform, false);
        go.transform.position = new Vector3(x, y, 0);
        // An "area" pair is appended so every button gets its BoxCollider2D as the tap area.
        return Add<T>(go, fields.Concat(new object[] { "area", go.AddComponent<BoxCollider2D>() }).ToArray());
    }

    static Node Node(string name, bool entryPoint, params string[] gameObjects)
    {
        var node = ScriptableObject.CreateInstance<Node>();
        EngineHost.SetField(node, "nodeName", name);
        EngineHost.SetField(node, "entryPoint", entryPoint);
        EngineHost.SetField(node, "gameObjects", gameObjects);
        return node;
    }

    static void Link<T>(Node from, Node to) where T : IStateEvent
    {
        var condition = ScriptableObject.CreateInstance<EventReceivedCondition>();
        // The event is stored as the type's full name followed by ", Assembly-CSharp", not as a
        // Type.
        EngineHost.SetField(condition, "event", typeof(T).FullName + ", Assembly-CSharp");
        var link = ScriptableObject.CreateInstance<Link>();
        link.From = from;
        link.To = to;
        EngineHost.SetField(link, "conditions", new LinkCondition[] { condition });
        // The link is added on the from node only, so the graph is walked one way.
        from.AddLink(link);
    }

    /// <summary>A finger down and up on the button's place on screen.</summary>
    static void Tap(Component button)
    {
        // The button's world position is turned into screen pixels, which is where the touch is
        // placed.
        var p = Camera.main.WorldToScreenPoint(button.transform.position);
        foreach (var phase in new[] { TouchPhase.Began, TouchPhase.Ended })
        {
            // Began and Ended each get one frame of their own (Run(0) runs one frame). Touches are
            // then cleared so later frames see no finger.
            EngineHost.SetTouches(new Touch { position = p, phase = phase });
            Run(0);
        }
        EngineHost.SetTouches();
    }

    /// <summary>Frames at 30 per second.</summary>
    static void Run(float seconds)
    {
        // With <= the count is floor(seconds × 30) + 1 frames. For example, Run(0) runs 1 frame,
        // Run(1.5f) runs 46 and Run(3) runs 91.
        for (int i = 0; i <= seconds * 30; i++)
        {
            EngineHost.RunFrame(1f / 30f);
            Flush();
        }
    }

    /// <summary>Prints what the device was asked to do.</summary>
    static void Flush()
    {
        for (; logged < EngineHost.Log.Count; logged++)
        {
            Console.WriteLine("Device: " + EngineHost.Log[logged]);
        }
    }
}
