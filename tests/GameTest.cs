/*
 * Gives every test a fresh engine and helpers that build scenes inactive, fill private fields by
 * name, register resources, wire state-machine nodes and step simulated time in whole frames.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using Graphs;
using UnityEngine;
using UnityEngine.Audio;
using Utils;

/// <summary>
/// Base of every test: a fresh engine, no game-wide listeners and no shared dependencies left from
/// an earlier test, as at a new start of the game.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        EngineHost.Reset();
        // GlobalEvents keeps its listeners in a private static dispatcher; reflection reaches that
        // dictionary and clears it, so handlers added by earlier tests' objects cannot fire here.
        var dispatcher = typeof(GlobalEvents).GetField("dispatcher", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        ((IDictionary)dispatcher.GetType().GetField("listeners", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dispatcher)).Clear();
        ((IDictionary)typeof(Dependencies).GetField("dependencies", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        // These static flags outlive a single test, so they are put back to their starting values.
        MainMenuButton.buttonClicked = false;
        Tap.canClick = true;
    }

    /// <summary>An inactive object, so that nothing awakes until the scene is loaded with SetActive(true).</summary>
    protected static GameObject Inactive(string name, Transform parent = null)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        if (parent != null)
        {
            go.transform.SetParent(parent, false);
        }
        return go;
    }

    /// <summary>
    /// Fields must come as name/value pairs, each set through EngineHost.SetField, e.g. "speed",
    /// 5f.
    /// </summary>
    protected static T Add<T>(GameObject go, params object[] fields) where T : Component
    {
        var c = go.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
        {
            EngineHost.SetField(c, (string)fields[i], fields[i + 1]);
        }
        return c;
    }

    protected static AudioAsset Asset(string name, float seconds = 1f)
    {
        var asset = ScriptableObject.CreateInstance<AudioAsset>();
        asset.name = name;
        // One mono channel at 44100 Hz, so a 3-second asset gets 132300 samples.
        EngineHost.SetField(asset, "audioClip", AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false));
        return asset;
    }

    protected static GameObject Prefab(string name, Action<GameObject> build)
    {
        var go = Inactive(name);
        build(go);
        // Registered as a resource under its own name, the same name a Node lists.
        EngineHost.RegisterResource(name, go);
        return go;
    }

    protected static Node Node(string name, bool entry = false)
    {
        var node = ScriptableObject.CreateInstance<Node>();
        EngineHost.SetField(node, "entryPoint", entry);
        // A null name gives an empty object list rather than a list holding null.
        EngineHost.SetField(node, "gameObjects", name == null ? new string[0] : new[] { name });
        return node;
    }

    protected static LinkCondition On<T>() where T : IEvent
    {
        var c = ScriptableObject.CreateInstance<EventReceivedCondition>();
        // The condition names its event by the full type name of T.
        EngineHost.SetField(c, "event", typeof(T).FullName);
        return c;
    }

    protected static void Link(Node from, Node to, params LinkCondition[] conditions)
    {
        var link = ScriptableObject.CreateInstance<Link>();
        link.To = to;
        EngineHost.SetField(link, "conditions", conditions);
        from.AddLink(link);
    }

    protected static LocalEvents Run(params Node[] nodes)
    {
        var canvas = ScriptableObject.CreateInstance<StateCanvas>();
        EngineHost.SetField(canvas, "nodes", nodes.ToList());
        var scene = Inactive("Scene");
        Add<StateMachine>(scene, "stateCanvas", canvas);
        scene.SetActive(true);
        // One frame lets the state machine start; the returned LocalEvents is what tests invoke
        // state events on.
        EngineHost.RunFrame();
        return scene.GetComponent<LocalEvents>();
    }

    protected static void MainCamera()
    {
        var cam = new GameObject("Camera") { tag = "MainCamera" };
        cam.AddComponent<Camera>();
        // Placed at z -10 so points at z 0, such as those TapAt is given, lie in front of it.
        cam.transform.position = new Vector3(0, 0, -10);
    }

    /// <summary>A finger down and up over a world point seen by the main camera, then a frame without it.</summary>
    protected static void TapAt(Vector3 world)
    {
        // The world point is turned into screen pixels through Camera.main, so a camera tagged
        // MainCamera must exist first.
        Vector2 p = Camera.main.WorldToScreenPoint(world);
        EngineHost.SetTouches(new Touch { position = p, phase = TouchPhase.Began });
        EngineHost.RunFrame();
        EngineHost.SetTouches(new Touch { position = p, phase = TouchPhase.Ended });
        EngineHost.RunFrame();
        EngineHost.SetTouches();
        EngineHost.RunFrame();
    }

    protected static void Escape()
    {
        EngineHost.SetKey(KeyCode.Escape, true);
        EngineHost.RunFrame();
        EngineHost.SetKey(KeyCode.Escape, false);
        EngineHost.RunFrames(2);
    }

    /// <summary>The game's Resources "AudioMixer" asset with its exposed group volumes at 0 dB.</summary>
    protected static AudioMixer Mixer()
    {
        var mixer = new AudioMixer();
        mixer.ExposeParameter("MusicGroup", 0);
        mixer.ExposeParameter("SFXGroup", 0);
        EngineHost.RegisterResource("AudioMixer", mixer);
        return mixer;
    }

    protected static float Db(AudioMixer mixer, string group = "MusicGroup")
    {
        float db;
        mixer.GetFloat(group, out db);
        return db;
    }

    protected static void Seconds(float seconds, float dt = 1f / 60f)
    {
        // Whole frames of dt each, rounded up: 0.25 s at 1/60 s is 15 frames.
        EngineHost.RunFrames((int)Math.Ceiling(seconds / dt), dt);
    }
}
