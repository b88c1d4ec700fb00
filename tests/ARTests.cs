/*
 * Drives the AR flow end to end through EngineHost frames. Open builds the menu UI and an inactive
 * ARScenes prefab with one image target per name, registers it, opens AR from the menu and keeps
 * the running ARControl in ar. Show registers a scene prefab under its target's name and marks the
 * target tracked, Lose marks it not found, and Tap presses and lifts the mouse at a world point
 * seen through Camera.main, over two frames. Open must run first, because the other helpers read
 * ar and the camera it tags.
 */
using System.Linq;
using SimonSays;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Utils;
using Vuforia;
using Xunit;

public class ARTests : GameTest
{
    /// <summary>
    /// Five holds At(0) to At(4), the x values -3, -1.5, 0, 1.5 and 3 on y 0 that the tests tap to
    /// reach each character. Plates are the two option points; the tests tap Plates[right - 1] for
    /// the right option and Plates[2 - right] for the other, so with right = 2 the right plate is
    /// (2, -3) and the wrong one is (-2, -3).
    /// </summary>
    static readonly Vector2[] Five = Enumerable.Range(0, 5).Select(At).ToArray(), Plates = { new Vector2(-2, -3), new Vector2(2, -3) };
    /// <summary>
    /// The AR_4 test taps this just before keepTest2; the tap that follows the freeze is the one
    /// expected to do nothing.
    /// </summary>
    static readonly Vector2 Corner = new Vector2(5, 4);
    /// <summary>
    /// One skeleton data asset is shared by every skeleton a test creates; xUnit builds a new
    /// ARTests for each test, so each test gets its own asset.
    /// </summary>
    readonly SkeletonDataAsset asset;
    /// <summary>
    /// Set by Open, read by Show, Lose and the tests; it compares equal to null once whenARCloss
    /// has destroyed it.
    /// </summary>
    ARControl ar;
    /// <summary>
    /// The menu root: it is hidden while AR runs and is shown again after whenARCloss.
    /// </summary>
    GameObject ui;

    public ARTests()
    {
        var d = new Spine.SkeletonData();
        foreach (var n in new[] { "wave", "idle", "m" })
            for (int i = -1; i < 4; i++) d.AddAnimation(i < 0 ? n : n + " " + i, .5f);
        foreach (var n in new[] { "freestyle", "correct 0", "wrong 2" }) d.AddAnimation(n, .5f);
        // The hat slot with the attachment cap is what the AR_3 test reads back from each item.
        d.AddSlot("hat", null, "cap");
        asset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
        asset.SkeletonData = d;
    }

    /// <summary>
    /// This gives character i's tap point, 1.5 apart: 0 → (-3, 0), 2 → (0, 0), 4 → (3, 0).
    /// </summary>
    static Vector2 At(int i) => new Vector2(i * 1.5f - 3f, 0f);
    /// <summary>
    /// Stretches x by 1.1444445, then scales by k. With k = 1 it gives the inputDot ARControl
    /// reports for a tap: (2, 1) becomes (2.288889, 1). Areas puts colliders at Dot(p, k) using
    /// each scene's k.
    /// </summary>
    static Vector2 Dot(Vector2 p, float k) => new Vector2(p.x * 1.1444445f, p.y) * k;
    /// <summary>
    /// Makes s seconds of mono sound at 100 samples a second: Clip("song", 5) holds 500 samples,
    /// that is five seconds, and the default is one second.
    /// </summary>
    static AudioClip Clip(string n, float s = 1f) => AudioClip.Create(n, (int)(s * 100), 1, 100, false);
    /// <summary>
    /// Makes c clips named n0 to n(c-1), five by default.
    /// </summary>
    static AudioClip[] Clips(string n, int c = 5) => Enumerable.Range(0, c).Select(i => Clip(n + i)).ToArray();
    /// <summary>
    /// Adds an AudioSource on its own Src child of s, holding clip c or nothing.
    /// </summary>
    static AudioSource Src(GameObject s, AudioClip c = null) => Add<AudioSource>(Go("Src", s.transform), "clip", c);
    static AudioSource[] Srcs(GameObject s) => Enumerable.Range(0, 5).Select(i => Src(s)).ToArray();

    /// <summary>
    /// SetParent with false leaves the new object's local values at their defaults under p; a null
    /// p leaves the object at the root.
    /// </summary>
    static GameObject Go(string n, Transform p)
    {
        var g = new GameObject(n);
        g.transform.SetParent(p, false);
        return g;
    }

    /// <summary>
    /// Walks the path one name at a time, reusing a child of that name or creating it, and returns
    /// the last one. For example, "Audio/Yinliang/Slider" makes three nested objects, and the four
    /// BtnAudio paths then share Audio and yinyue.
    /// </summary>
    static GameObject Path(Transform t, string path)
    {
        foreach (var n in path.Split('/')) t = t.Find(n) ?? Go(n, t).transform;
        return t.gameObject;
    }

    /// <summary>
    /// Adds one BoxCollider2D per point, each on its own Area child of s and placed in world space
    /// at Dot(p, k). The array keeps the order of at, so area i belongs to At(i) when at is Five.
    /// </summary>
    static Collider2D[] Areas(Transform s, float k, params Vector2[] at) => at.Select(p =>
    {
        var g = Go("Area", s);
        g.transform.position = Dot(p, k);
        return (Collider2D)g.AddComponent<BoxCollider2D>();
    }).ToArray();

    /// <summary>Skeletons with every animation; null start: inactive until the scene shows them.</summary>
    SkeletonAnimation[] Skes(GameObject s, int n, string start) => Enumerable.Range(0, n).Select(i =>
    {
        var g = Go("Ske" + i, s.transform);
        g.SetActive(start != null);
        // loop is set only when a start animation is given, so "idle" skeletons loop idle.
        return Add<SkeletonAnimation>(g, "skeletonDataAsset", asset, "loop", start != null, "animationName", start);
    }).ToArray();

    /// <summary>The fields clips0..4 and str0..4 of AR_4 and AR_14: four moves and sounds a group.</summary>
    static object[] Moves(params object[] fields) => Enumerable.Range(0, 5).SelectMany(i => new object[]
        { "clips" + i, Clips("move" + i, 4), "str" + i, new[] { "m 0", "m 1", "m 2", "m 3" } }).Concat(fields).ToArray();

    /// <summary>The menu UI and the ARScenes prefab with one image target a name; the menu opens AR.</summary>
    void Open(params string[] targets)
    {
        // The UI is built inactive and switched on only after the slider, the BtnAudio image
        // paths, PayingControl and UIControls are all in place.
        ui = Inactive("UI");
        Add<Slider>(Path(ui.transform, "Audio/Yinliang/Slider"));
        foreach (var p in new[] { "Yes/ImgYes", "Yes/ImgNo", "No/ImgYes", "No/ImgNo" }) Path(ui.transform, "Audio/yinyue/BtnAudio" + p);
        Add<PayingControl>(ui);
        var menu = Add<UIControls>(ui);
        ui.SetActive(true);

        var r = Inactive("ARScenes").transform;
        var cam = Go("ARCamera", r);
        // Tagged MainCamera so that Camera.main, which Tap uses to project points, is this camera;
        // it sits 10 back from the z = 0 plane where the taps land.
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
        Add<Camera>(cam);
        Add<VideoBackgroundBehaviour>(cam);
        Add<HideExcessAreaBehaviour>(cam);
        Add<BackgroundPlaneBehaviour>(Go("Background", cam.transform));
        // A second camera at the same spot, passed as spareCamera; the first test expects
        // Camera.main to be named ARCamera(Clone) while frozen and to be the AR camera again
        // afterwards.
        var spare = Go("Spare", r);
        spare.transform.position = cam.transform.position;
        Add<Camera>(spare);
        // Builds one target per name: a Plane child with a renderer and a 20 by 12 box collider, a
        // WireframeTrackableEventHandler, and a TrackableBehaviour named like the target.
        // imageStates keeps this order, so Show(s, i) and Lose(i) refer to the i-th name.
        var states = targets.Select(n =>
        {
            var t = Go(n, r);
            var plane = Go("Plane", t.transform);
            Add<MeshRenderer>(plane);
            Add<BoxCollider>(plane, "size", new Vector3(20, 12, 1));
            Add<WireframeTrackableEventHandler>(t);
            var tb = Add<TrackableBehaviour>(t);
            tb.TrackableName = n;
            return tb;
        }).ToArray();
        Add<ARControl>(Go("ARControl", r), "imageStates", states, "ARCamera", cam, "Scenes", Go("AR", r), "spareCamera", spare,
            "standardPlane", Go("StandardPlane", r).transform, "image", Add<Image>(Go("Freeze", r)), "ImageWarning", Go("Warning", r),
            "sprite_open", Sprite.Create(null, new Rect(), Vector2.zero), "sprite_closs", Sprite.Create(null, new Rect(), Vector2.zero),
            "VB", Add<VuforiaBehaviour>(cam));
        // The prefab is registered as "ARScenes" before the frame and menu.OpenAR;
        // ARControl.instance is read only after OpenAR.
        EngineHost.RegisterResource("ARScenes", r.gameObject);
        EngineHost.RunFrame();
        menu.OpenAR();
        ar = ARControl.instance;
    }

    /// <summary>The camera finds target i, whose scene prefab is s; returns the loaded scene.</summary>
    GameObject Show(GameObject s, int i = 0)
    {
        // The prefab is registered under its own name, so s must be named like target i.
        EngineHost.RegisterResource(s.name, s);
        ar.imageStates[i].SetStatus(TrackableBehaviour.Status.TRACKED);
        EngineHost.RunFrames(2);
        // The scene is expected under ar.Scenes two frames after tracking; its first child is the
        // current scene when any earlier scene was lost first.
        return ar.Scenes.transform.GetChild(0).gameObject;
    }

    void Lose(int i = 0)
    {
        // The first test shows that this destroys the loaded scene, and the frozen-scene test
        // shows that a frozen scene survives it.
        ar.imageStates[i].SetStatus(TrackableBehaviour.Status.NOT_FOUND);
        EngineHost.RunFrame();
    }

    /// <summary>A finger on point p of the tracked plane, pressed and lifted.</summary>
    static void Tap(Vector2 p)
    {
        // The point is taken at z = 0 and projected through Camera.main, so Tap needs Open first.
        // The press and the release each take one frame.
        EngineHost.SetMousePosition(Camera.main.WorldToScreenPoint(p));
        EngineHost.SetMouseButton(0, true);
        EngineHost.RunFrame();
        EngineHost.SetMouseButton(0, false);
        EngineHost.RunFrame();
    }

    [Fact]
    public void ARSessionLoadsTapsFreezesLosesAndCloses()
    {
        Open("AR_1");
        // Opening AR hides the menu.
        Assert.False(ui.activeSelf);
        var s = Inactive("AR_1");
        var tex = new RenderTexture(4, 4, 0);
        Add<ARRenderTex>(s, "cam", Add<Camera>(Go("Cam", s.transform)), "tex", tex);
        var sound = Asset("music", 60);
        // The music is started before any target is found; losing the target is expected to stop
        // it.
        Dependencies.Get<AudioManager>().Play(sound, true);
        EngineHost.RunFrame();
        Assert.True(ar.ImageWarning.activeSelf);

        var shown = Show(s);
        // ARRenderTex is expected to hand tex to the scene's own camera as its target texture.
        Assert.Same(tex, shown.GetComponentInChildren<Camera>().targetTexture);
        Assert.True(ar.isplaying && !ar.ImageWarning.activeSelf);
        Tap(new Vector2(2, 1));
        // The tap at (2, 1) is reported as (2 × 1.1444445, 1), which is (2.288889, 1).
        Assert.True(ar.inputDot == new Vector2(2.288889f, 1));

        var plane = ar.imageStates[0].transform.GetChild(0).gameObject;
        // The first keepTest2 freezes the view. Taps are still mapped while frozen: (-1, -2)
        // becomes (-1.1444445, -2).
        ar.keepTest2();
        Assert.False(plane.activeSelf || ar.ARCamera.GetComponent<Camera>().enabled);
        Assert.Equal("ARCamera(Clone)", Camera.main.name);
        Assert.Same(ar.sprite_closs, ar.image.sprite);
        Tap(new Vector2(-1, -2));
        Assert.True(ar.inputDot == new Vector2(-1.1444445f, -2));
        // The second keepTest2 plus one frame undoes the freeze: the plane is back, no
        // Plane(Clone) remains, and the AR camera is main again.
        ar.keepTest2();
        EngineHost.RunFrame();
        Assert.True(plane.activeSelf && GameObject.Find("Plane(Clone)") == null);
        Assert.Same(ar.ARCamera.GetComponent<Camera>(), Camera.main);

        // Losing the target turns off the plane's renderer and collider, destroys the scene,
        // brings back the warning and stops the music; showing the target again turns the plane
        // back on.
        Lose();
        Assert.False(plane.GetComponent<MeshRenderer>().enabled || plane.GetComponent<BoxCollider>().enabled);
        Assert.True(shown == null && ar.ImageWarning.activeSelf && !ar.isplaying);
        Assert.False(Dependencies.Get<AudioManager>().IsPlaying(sound));
        Show(s);
        Assert.True(plane.GetComponent<MeshRenderer>().enabled && plane.GetComponent<BoxCollider>().enabled);

        // whenARCloss plus one frame closes AR: the menu is back, ARControl is destroyed, and
        // CameraDevice Deinit is logged.
        ar.whenARCloss();
        EngineHost.RunFrame();
        Assert.True(ui.activeSelf && ar == null);
        Assert.Contains("CameraDevice Deinit", EngineHost.Log);
    }

    [Fact]
    public void AFrozenSceneOutlivesItsTarget()
    {
        Open("AR_1");
        var shown = Show(Inactive("AR_1"));
        // Frozen before the loss, the scene stays and keeps playing without the warning;
        // unfreezing after the loss then destroys it and shows the warning.
        ar.keepTest2();
        Lose();
        EngineHost.RunFrame();
        Assert.True(shown && ar.isplaying && !ar.ImageWarning.activeSelf);
        ar.keepTest2();
        EngineHost.RunFrame();
        Assert.True(shown == null && ar.ImageWarning.activeSelf);
    }

    [Fact]
    public void AR1RevealsAnUnlockedCreatureAndReplaysIt()
    {
        Open("AR_1");
        var s = Inactive("AR_1");
        // The area scale for AR_1: areas sit at Dot(At(i), k), so At(3) = (1.5, 0) lands at x =
        // 1.5 × 1.1444445 × 1.8193549 ≈ 3.12.
        const float k = 1.8193549f;
        Add<AR_1>(s, "colliders", Areas(s.transform, k, Five), "_colliders", Areas(s.transform, k, Five), "clips", Clips("hi"),
            "_clips", Clips("hello"), "auds", Src(s), "aud", Src(s), "SkeAnima", Skes(s, 12, null), "MainCamera", Add<Camera>(Go("Cam", s.transform)),
            "gameObjs", Enumerable.Range(0, 8).Select(i => Add<SpriteRenderer>(Go("Sprite", s.transform)).gameObject).ToArray());
        var a = Show(s).GetComponent<AR_1>();
        // Skeletons 6 to 9 are the group these taps at At(3) act on.
        var frog = a.SkeAnima.Skip(6).Take(4).ToArray();
        // Before the unlock, a tap on character 3 only reveals gameObjs[3]; the skeletons stay
        // hidden and aud stays silent.
        Tap(At(3));
        Assert.True(a.gameObjs[3].activeSelf && !frog[0].gameObject.activeSelf && !a.aud.isPlaying);

        // After AR_1_4.setTrue, the same tap leaves only gameObjs[7] on among indexes 3 to 7,
        // waves the group, and plays _clips[3] on aud.
        new GameObject().AddComponent<AR_1_4>().setTrue();
        Tap(At(3));
        Assert.Equal(new[] { false, false, false, false, true }, a.gameObjs.Skip(3).Select(g => g.activeSelf));
        Assert.Equal(new[] { "wave 0", "wave 0", "wave 0", "wave" }, frog.Select(x => x.AnimationName));
        Assert.True(a.aud.isPlaying && a.aud.clip == a._clips[3]);
        // Half a second, the length given to every animation, brings all four back to looping
        // idle.
        Seconds(.5f);
        Assert.All(frog, x => Assert.True(x.AnimationName == "idle" && x.state.GetCurrent(0).Loop));

        // A later tap waves only the last skeleton and plays clips[3] on auds instead.
        Tap(At(3));
        Assert.Equal("wave", frog[3].AnimationName);
        Assert.True(a.auds.isPlaying && a.auds.clip == a.clips[3]);
    }

    AR_2 PlateQuiz()
    {
        Open("AR_2");
        var s = Inactive("AR_2");
        var plate = Go("Plate", s.transform);
        // The two option areas are children of plate, at Dot(Plates, 1.8); their SpriteRenderers
        // are option1 and option2.
        var plates = Areas(plate.transform, 1.8f, Plates);
        Add<AR_2>(s, "colliders", Areas(s.transform, 1.8f, Five), "colliders2", plates, "clips", Clips("name"), "clips2", Clips("ask"),
            "audS", Src(s, Clip("intro", 2)), "audMusic", Src(s), "SuccessfulClip", Clip("yes"), "SuccessfulClip2", Clip("yes2"),
            "FailClip", Clip("no"), "FailClip2", Clip("no2"), "skeAnims", Skes(s, 5, "idle"), "plate", plate,
            "Spr", Enumerable.Range(0, 5).Select(i => Sprite.Create(null, new Rect(), Vector2.zero)).ToArray(),
            "option1", Add<SpriteRenderer>(plates[0].gameObject), "option2", Add<SpriteRenderer>(plates[1].gameObject));
        return Show(s).GetComponent<AR_2>();
    }

    [Fact]
    public void AR2PlateQuizRound()
    {
        var q = PlateQuiz();
        // Waits out the two-second intro so that the tap counts.
        Seconds(2);
        Tap(At(1));
        Assert.True(q.Aim == q.skeAnims[1] && q.audS.clip == q.clips[1]);
        float x = q.Aim.transform.position.x;
        // Two seconds after the name clip, the plate is up, the ask clip plays, and Aim has slid
        // 9.6 to the left.
        Seconds(2);
        Assert.True(q.plate.activeSelf && q.audS.clip == q.clips2[1]);
        Assert.Equal(x - 9.6f, q.Aim.transform.position.x, 3);
        // PlayerPrefs "end" holds which option, 1 or 2, shows Spr[1].
        int right = PlayerPrefs.GetInt("end");
        Assert.Same(q.Spr[1], (right == 1 ? q.option1 : q.option2).sprite);

        // A wrong pick plays FailClip and wrong 2, and a second later the plate is still up.
        Tap(Plates[2 - right]);
        Assert.True(q.audMusic.clip == q.FailClip && q.Aim.AnimationName == "wrong 2");
        Seconds(1);
        Assert.True(q.plate.activeSelf);
        // The right pick plays SuccessfulClip and correct 0; .6 s later the plate is gone and end
        // is back to 0.
        Tap(Plates[right - 1]);
        Assert.True(q.audMusic.clip == q.SuccessfulClip && q.Aim.AnimationName == "correct 0");
        float x2 = q.skeAnims[2].transform.position.x;
        Seconds(.6f);
        Assert.False(q.plate.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("end"));
        // the next character tapped during the exit slide leaves that slide whole and gets its own
        Tap(At(2));
        // Two seconds later, skeleton 1 is back at x and skeleton 2 stands 9.6 to the left of x2.
        Seconds(2);
        Assert.Equal(x, q.skeAnims[1].transform.position.x, 3);
        Assert.Equal(x2 - 9.6f, q.skeAnims[2].transform.position.x, 3);
    }

    [Fact]
    public void AR2HoldsTapsAndTheRoundWhileAClipPlays()
    {
        var q = PlateQuiz();
        // This tap comes during the intro: a second later nothing is aimed and the intro still
        // plays.
        Tap(At(0));
        Seconds(1);
        Assert.True(q.Aim == null && q.audS.clip.name == "intro");
        Seconds(1);
        // After the two-second intro, a tap aims character 0; while its one-second name clip
        // plays, half a second passes without the skeleton moving.
        Tap(At(0));
        float x = q.Aim.transform.position.x;
        Seconds(.5f);
        Assert.Equal(x, q.Aim.transform.position.x);
        Assert.Same(q.clips[0], q.audS.clip);
    }

    [Fact]
    public void AR3StartsFreestyleOrShowsItemsAndHintsAfterTheNarration()
    {
        Open("AR_3", "AR_4", "AR_5");
        int started = 0;
        // Counts StartFreestyleEvent; showing AR_3 raises it once, with no tap.
        GlobalEvents.AddListener<StartFreestyleEvent>(e => started++);
        var s = Inactive("AR_3");
        var button = Go("Freestyle", s.transform);
        Add<AR_3>(s, "ssf", Add<SSFreestyleButton>(button, "tapArea", Add<BoxCollider2D>(button)));
        Add<AR_3AudioHint>(s, "audio", Src(s, Clip("story", 2)), "clip", Clip("hint"));
        var h = Show(s).GetComponent<AR_3AudioHint>();
        int errors = 0;
        // Counts exceptions logged from here on; the test ends expecting none, across every later
        // loss and show.
        Application.logMessageReceived += (m, st, type) => errors += type == LogType.Exception ? 1 : 0;
        Assert.Equal(1, started);
        Assert.Equal("story", h.audio.clip.name);
        // 2.1 s passes the end of the two-second story clip, after which hint is playing.
        Seconds(2.1f);
        Assert.True(h.audio.clip.name == "hint" && h.audio.isPlaying);

        // For t = 1 and 2, the loop loses the previous target and shows AR_4, then AR_5, on
        // targets 1 and 2; each scene has two items set up to change the hat slot.
        for (int t = 1; t < 3; t++)
        {
            Lose(t - 1);
            var x = Inactive("AR_" + (t + 3));
            var changes = Enumerable.Range(0, 2).Select(i =>
            {
                var g = Go("Item", x.transform);
                var changer = Add<SlotsChanger>(g, "mySkeletonAnimation", Add<SkeletonAnimation>(g, "skeletonDataAsset", asset));
                return Add<ChangeSlotOnRoundCompleted>(g, "slotsChanger", changer, "slot", "hat", "attachment", "cap");
            }).ToArray();
            Add<AR_3>(x, "a", t, "change", changes[0], "changes", changes);
            // Reads each item's hat attachment: for t = 1 only the first wears cap, for t = 2 both
            // do.
            var hats = Show(x, t).GetComponentsInChildren<SkeletonAnimation>().Select(k => k.Skeleton.FindSlot("hat").Attachment?.Name);
            Assert.Equal(t == 1 ? new[] { "cap", null } : new[] { "cap", "cap" }, hats);
        }
        Lose(2);
        Assert.Equal(0, errors);
    }

    AR_4 Groups()
    {
        Open("AR_4");
        var s = Inactive("AR_4");
        Add<AR_4>(s, Moves("colliders", Areas(s.transform, 2, Five), "clips", Clips("hi"), "auds", Srcs(s), "SkeAnima", Skes(s, 12, "idle")));
        return Show(s).GetComponent<AR_4>();
    }

    [Fact]
    public void AR4WavesAGroupFirstThenPlaysRandomMoves()
    {
        var g = Groups();
        // bees are skeletons 2 to 5, the group tapped at At(2).
        var bees = g.SkeAnima.Skip(2).Take(4).ToArray();
        // The first tap waves the group with wave 0 to wave 3 and plays clips[2] on auds[0]; after
        // .5 s each skeleton is on the idle with its own number.
        Tap(At(2));
        Assert.Equal(new[] { "wave 0", "wave 1", "wave 2", "wave 3" }, bees.Select(x => x.AnimationName));
        Assert.True(g.auds[0].isPlaying && g.auds[0].clip == g.clips[2]);
        Seconds(.5f);
        Assert.Equal(new[] { "idle 0", "idle 1", "idle 2", "idle 3" }, bees.Select(x => x.AnimationName));

        // A second tap gives exactly one of them an m move and plays one of clips2 on auds[2].
        Tap(At(2));
        Assert.Single(bees, x => x.AnimationName.StartsWith("m "));
        Assert.True(g.auds[2].isPlaying && g.clips2.Contains(g.auds[2].clip));
    }

    [Fact]
    public void AR4SwallowsTheTapRightAfterTheFreezeButton()
    {
        var g = Groups();
        // A tap at Corner, then keepTest2. The next tap, on character 0, is expected to change
        // nothing, and only the tap after it waves.
        Tap(Corner);
        ar.keepTest2();
        Seconds(.2f);
        Tap(At(0));
        Seconds(.2f);
        Assert.True(g.SkeAnima[0].AnimationName == "idle" && !g.auds[0].isPlaying);
        Tap(At(0));
        Assert.Equal("wave", g.SkeAnima[0].AnimationName);
    }

    [Fact]
    public void AR14DancesToTheSongUntilItEnds()
    {
        Open("AR_14");
        int started = 0;
        GlobalEvents.AddListener<StartFreestyleEvent>(e => started++);
        var s = Inactive("AR_14");
        // ARRenderTex here gets only a camera, no texture.
        Add<ARRenderTex>(s, "cam", Add<Camera>(Go("Cam", s.transform)));
        Add<AR_14>(s, Moves("auds", Src(s, Clip("hello")), "cli", Clip("song", 5), "colliders", Areas(s.transform, 2, Five),
            "audsS", Srcs(s), "SkeAnima", Skes(s, 12, "idle"), "SkeAnimaS", Skes(s, 14, "idle")));
        var d = Show(s).GetComponent<AR_14>();
        Assert.Equal(1, started);
        // Tapping character 1 starts the five-second song on auds: eleven skeletons go freestyle
        // and the twelfth waves.
        Tap(At(1));
        Assert.True(d.auds.isPlaying && d.auds.clip == d.cli);
        Assert.Equal(Enumerable.Repeat("freestyle", 11).Append("wave"), d.SkeAnima.Select(x => x.AnimationName));

        // Character 4 plays its group's moves: the last of SkeAnimaS takes an m move, and audsS[4]
        // plays one of clips4.
        Tap(At(4));
        Assert.StartsWith("m ", d.SkeAnimaS[13].AnimationName);
        Assert.True(d.audsS[4].isPlaying && d.clips4.Contains(d.audsS[4].clip));
        // Three seconds in, the freestyle goes on. Two more seconds, past the song's five, end it:
        // the first four skeletons are back on idle, idle, idle 0 and idle 1, and area 4's
        // collider is off.
        Seconds(3);
        Assert.Equal("freestyle", d.SkeAnima[0].AnimationName);
        Seconds(2);
        Assert.Equal(new[] { "idle", "idle", "idle 0", "idle 1" }, d.SkeAnima.Take(4).Select(x => x.AnimationName));
        Assert.False(d.colliders[4].enabled);
    }
}
