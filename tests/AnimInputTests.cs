/*
 * Builds small inactive scenes with the shared test helpers, turns them on, then drives them by
 * posting global events, faking touches and stepping frames and seconds on the engine host. The
 * checks cover the animation controller with its per-key entries and completion hooks, slot
 * overrides, Simon Says reactions (eyes, particles, sounds, camera shake, freestyle), touch-driven
 * buttons, tap areas, swipes and sprite swaps, and the inventory spawner. Every scene is built
 * while its root is inactive so that all fields are set before any component wakes. Touches are
 * given in screen pixels and mapped to world positions as the Touch helper describes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SimonSays;
using Spine.Unity;
using UnityEngine;
using Utils;
using Xunit;

/// <summary>Animation control, Simon Says reactions, touch input and the inventory.</summary>
public class AnimInputTests : GameTest
{
    /// <summary>
    /// An inventory item type with no behaviour of its own; the last test expects the spawner to
    /// leave it inactive in the inventory.
    /// </summary>
    public class Rock : InventoryItem { }

    /// <summary>
    /// Makes a named child of the parent; the position is set after parenting, so x and y are world
    /// coordinates whatever the parent's transform is.
    /// </summary>
    private static GameObject C(string name, GameObject parent, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>A skeleton and its AnimationController with an entry per key (0.5 s animations; "idle" loops).</summary>
    private static AnimationController Skeleton(GameObject go, Spine.SkeletonData data, params string[] keys)
    {
        var asset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
        asset.SkeletonData = data;
        var entries = new List<AnimationEntry>();
        foreach (var k in keys)
        {
            // An animation already in the data is left as it is, so one built beforehand keeps its
            // own length and events (such as "wave" with its "boom" event) instead of getting the
            // 0.5 s default.
            if (data.FindAnimation(k) == null)
            {
                data.AddAnimation(k, 0.5f);
            }
            // Each entry lives on its own child named after the key, which is how the first test
            // reaches the "wave" entry with transform.Find.
            entries.Add(Add<AnimationEntry>(C(k, go), "key", k, "spineAnimation", k, "loop", k == "idle"));
        }
        var sa = Add<SkeletonAnimation>(go, "skeletonDataAsset", asset);
        return Add<AnimationController>(go, "skeletonAnimation", sa, "eventDispatcher", Add<LocalEvents>(go), "animations", entries);
    }

    private static GameObject Camera(GameObject scene)
    {
        var cam = C("Camera", scene);
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
        cam.AddComponent<Camera>();
        return cam;
    }

    /// <summary>Sets the first finger (screen pixels, 108 a world unit from the centre) for a frame.</summary>
    private static void Touch(float x, float y, TouchPhase phase = TouchPhase.Began)
    {
        // Example: (960, 540) is the world origin, 960 + 540 is five units to the right, and 540 +
        // 3 * 108 is three units up.
        EngineHost.SetTouches(new Touch { position = new Vector2(x, y), phase = phase });
        EngineHost.RunFrame();
    }

    private static void Lift()
    {
        // Clearing the touches and running two frames lets the components handle the release
        // before the next touch or check.
        EngineHost.SetTouches();
        EngineHost.RunFrames(2);
    }

    /// <summary>
    /// Asks the shared AudioManager whether the given asset is playing at the moment of the check.
    /// </summary>
    private static bool Playing(AudioAsset asset) => Dependencies.Get<AudioManager>().IsPlaying(asset);

    [Fact]
    public void AnEntryPlayedOnAwakeRunsItsComponentsAtStartStopAndComplete()
    {
        var data = new Spine.SkeletonData();
        // "wave" lasts 0.5 s and carries an event named "boom" at 0.2 s, so that event lands
        // between the start and stop hooks.
        data.AddAnimation("wave", 0.5f, ("boom", 0.2f));
        data.AddSlot("hat", "red", "red", "blue");
        var scene = Inactive("Scene");
        var creature = C("Creature", scene);
        var ctl = Skeleton(creature, data, "wave", "idle", "jump");
        var wave = creature.transform.Find("wave").gameObject;
        var star = C("Star", scene);
        var hat = C("Hat", scene);
        star.SetActive(false);
        hat.SetActive(false);
        Add<ActivateOnStart>(wave, "objectToActivate", star);
        Add<SendEventOnStart>(wave, "event", "waving");
        Add<SendEventOnStop>(wave, "event", "waved");
        Add<EnableOnComplete>(wave, "objectsToActivate", new[] { hat });
        Add<PlayAnimationOnComplete>(wave, "key", "idle");
        var sa = creature.GetComponent<SkeletonAnimation>();
        var slots = Add<SlotsChanger>(creature, "mySkeletonAnimation", sa, "myAnimController", ctl);
        // The controller is started by this component, not by the test, so no animation name
        // exists until the first frame runs.
        Add<Alverix.PlayAnimationOnAwake>(creature, "controller", ctl, "key", "wave");
        var log = new List<string>();
        GlobalEvents.AddListener<Utils.AnimationEvent>(e => log.Add(e.Name));
        creature.GetComponent<LocalEvents>().AddListener<AnimationStartEvent>(e => log.Add(e.Key));
        creature.GetComponent<LocalEvents>().AddListener<AnimationStopEvent>(e => log.Add(e.Key));

        scene.SetActive(true);
        Assert.Equal("", ctl.AnimationName);
        EngineHost.RunFrame();
        Assert.Equal("wave", ctl.AnimationName);
        Assert.True(star.activeSelf);
        slots.ActivateSlot("hat", "blue");
        // 0.55 s is just past the 0.5 s length of "wave", so its complete hooks have run: the hat
        // is enabled and "idle" is queued.
        Seconds(0.55f);
        Assert.Equal("idle", ctl.AnimationName);
        Assert.True(hat.activeSelf);
        // The order shows the start event, then the skeleton's timed event, then the stop event,
        // and the expected list holds only these three names.
        Assert.Equal(new[] { "waving", "boom", "waved" }, log);

        // an animation keying the setup pose: the slot change is put back on the next start
        sa.Skeleton.SetToSetupPose();
        // The skeleton was reset to its setup pose, yet "blue" is back after the new start, so the
        // slot override is applied again whenever an animation starts.
        ctl.Play("wave");
        EngineHost.RunFrame();
        Assert.Equal("blue", sa.Skeleton.FindSlot("hat").Attachment.Name);
        slots.RemoveAllChangedSlots();
        log.Clear();
        // After the overrides are cleared, PlayImmediate switches to "jump" within the frame, and
        // the empty log shows that it raised nothing that the log listeners record.
        ctl.PlayImmediate("jump");
        EngineHost.RunFrame();
        Assert.Equal("jump", ctl.AnimationName);
        Assert.Empty(log);
        Assert.Equal("red", sa.Skeleton.FindSlot("hat").Attachment.Name);

        // a bad attachment is not kept, so later overrides still apply; "null" clears the slot
        slots.ActivateSlot("hat", "green");
        slots.ActivateSlot("hat", "blue");
        Assert.Equal("blue", sa.Skeleton.FindSlot("hat").Attachment.Name);
        slots.ActivateSlot("hat", "null");
        Assert.Null(sa.Skeleton.FindSlot("hat").Attachment);

        // PlayImmediate with no entry interrupts nothing: jump still ends normally
        var ends = 0;
        ctl.OnAnimationEnd += () => ends++;
        // "nope" has no entry, so "jump" is still the current animation; the single end counted is
        // the one raised when "idle" takes over from it.
        ctl.PlayImmediate("nope");
        ctl.Play("idle");
        EngineHost.RunFrame();
        Assert.Equal(1, ends);
    }

    [Fact]
    public void AKeyWithNoEntryKeepsTheQueuedOneAndALoopCompletesEachTime()
    {
        var scene = Inactive("Scene");
        var creature = C("Creature", scene);
        // The six "wrong N" keys each get their own 0.5 s animation; "idle" is the only looping
        // entry.
        var ctl = Skeleton(creature, new Spine.SkeletonData(), "idle", "wrong 0", "wrong 1", "wrong 2", "wrong 3", "wrong 4", "wrong 5");
        var flag = C("Flag", scene);
        Add<EnableOnComplete>(creature.transform.Find("idle").gameObject, "objectsToActivate", new[] { flag });
        var warnings = 0;
        // Counts warnings only; asking for "run", which has no entry, is expected to log exactly
        // one.
        Application.logMessageReceived += (m, s, t) => warnings += t == LogType.Warning ? 1 : 0;
        scene.SetActive(true);

        ctl.Play("idle");
        ctl.Play("run");
        EngineHost.RunFrame();
        Assert.Equal("idle", ctl.AnimationName);
        Assert.Equal(1, warnings);
        // Three runs of 0.55 s each cross one loop boundary of "idle", and the flag turned off
        // before each run must be back on, so the complete hook fires on every loop and not just
        // the first.
        for (int i = 0; i < 3; i++)
        {
            flag.SetActive(false);
            Seconds(0.55f);
            Assert.True(flag.activeSelf);
        }
        // "wrong 7" has no entry, yet the name becomes one of the six existing "wrong N" keys; the
        // test asserts only that it is one of them.
        ctl.Play("wrong 7");
        EngineHost.RunFrame();
        Assert.Matches("^wrong [0-5]$", ctl.AnimationName);
    }

    [Fact]
    public void SimonSaysEventsMoveTheEyesPlayParticlesAndSoundsAndShakeTheCamera()
    {
        var data = new Spine.SkeletonData();
        data.AddSlot("item", null, "apple");
        var scene = Inactive("Scene");
        var cam = Camera(scene);
        Add<ScreenShake>(cam, "cam", cam.GetComponent<Camera>());
        var eyes = C("Eyes", scene);
        var ctl = Skeleton(eyes, data, "look left", "look right");
        var slots = Add<SlotsChanger>(eyes, "mySkeletonAnimation", eyes.GetComponent<SkeletonAnimation>(), "myAnimController", ctl);
        Add<ChangeSlotOnRoundCompleted>(eyes, "slotsChanger", slots, "slot", "item", "attachment", "apple");
        // The eye controller's Data type is private and nested, so the array is built through
        // reflection; index 0 is given "look left" and index 1 "look right".
        var type = typeof(EyeAnimationController).GetNestedType("Data", System.Reflection.BindingFlags.NonPublic);
        var looks = Array.CreateInstance(type, 2);
        for (int i = 0; i < 2; i++)
        {
            object look = Activator.CreateInstance(type);
            // The later checks pair "look left" with the TopLeft button and "look right" with
            // TopRight, so the test relies on the casts of 0 and 1 giving those places.
            type.GetField("position").SetValue(look, (SSButton.ButtonPlace)i);
            type.GetField("animationName").SetValue(look, i == 0 ? "look left" : "look right");
            looks.SetValue(look, i);
        }
        Add<EyeAnimationController>(eyes, "animationController", ctl, "animations", looks);
        var left = Add<SSButton>(C("TopLeft", scene), "buttonPosition", SSButton.ButtonPlace.TopLeft);
        var right = Add<SSButton>(C("TopRight", scene), "buttonPosition", SSButton.ButtonPlace.TopRight);
        var shown = left.gameObject.AddComponent<ParticleSystem>();
        var tapped = C("Tapped", scene).AddComponent<ParticleSystem>();
        AudioAsset show = Asset("show"), tap = Asset("tap"), other = Asset("other"), free = Asset("free");
        // Both particle reactions belong to the left button only, so showing the right button must
        // leave them idle.
        Add<PlayParticlesOnShowButton>(left.gameObject, "simonSaysButton", left, "particles", shown, "stopOnNewButton", true);
        Add<PlayParticlesOnTapButton>(left.gameObject, "simonSaysButton", left, "particles", tapped, "stopOnNewRound", true);
        var showSound = Add<PlaySoundOnShowButton>(left.gameObject, "button", left);
        var tapSound = Add<PlaySoundOnTapButton>(left.gameObject, "button", left);
        showSound.SetAudioAsset(show);
        tapSound.SetAudioAsset(tap);
        var change = C("Change", scene);
        change.SetActive(false);
        Add<ChangeTapShowSoundOnEnable>(change, "playSoundOnShowButton", showSound, "playSoundOnTapButton", tapSound, "asset", other);
        // With roundToUpgrade 2, the start size is still 1 after the first completed round and
        // 1.25 after the second.
        Add<UpgradeParticlesOnRound>(scene, "particles", new[] { shown }, "roundToUpgrade", 2);
        // A 0.5 intensity shake over 0.3 s: the checks below find the camera moved 0.2 s in and
        // back at (0, 0, -10) after 0.4 s.
        Add<ShakeOnWrongButtonPressed>(scene, "intensity", 0.5f, "time", 0.3f, "lerpShake", true);
        Add<PlaySoundOnFreestyleStart>(scene, "asset", free, "loop", true);
        var freestyle = C("Freestyle", scene, 0, 3);
        Add<SSFreestyleButton>(freestyle, "tapArea", Add<BoxCollider2D>(freestyle));
        scene.SetActive(true);
        EngineHost.RunFrame();

        GlobalEvents.Invoke(new StartGameEvent());
        GlobalEvents.Invoke(new ShowButtonEvent(right));
        EngineHost.RunFrame();
        Assert.Equal("look right", ctl.AnimationName);
        // Only the eyes react to the right button; the left button's particles and show sound stay
        // off.
        Assert.False(shown.isPlaying || Playing(show));
        GlobalEvents.Invoke(new ShowButtonEvent(left));
        EngineHost.RunFrame();
        Assert.Equal("look left", ctl.AnimationName);
        Assert.True(shown.isPlaying && Playing(show));
        GlobalEvents.Invoke(new TapButtonEvent(left));
        EngineHost.RunFrame();
        Assert.True(tapped.isPlaying && Playing(tap));
        // The tap particles are set to stop on a new round and are checked right after the event,
        // with no frame in between.
        GlobalEvents.Invoke(new RoundCompletedEvent());
        Assert.False(tapped.isPlaying);
        Assert.Equal(1f, shown.startSize);
        GlobalEvents.Invoke(new RoundCompletedEvent());
        Assert.Equal(1.25f, shown.startSize);

        // While this object is active, the show sound plays "other"; once it is disabled, the
        // button's own asset "show" is back.
        change.SetActive(true);
        GlobalEvents.Invoke(new ShowButtonEvent(left));
        EngineHost.RunFrame();
        Assert.True(Playing(other));
        change.SetActive(false);
        Assert.Same(show, showSound.AudioAsset);

        GlobalEvents.Invoke(new WrongButtonPressedEvent());
        EngineHost.RunFrame();
        Assert.NotEqual(new Vector3(0, 0, -10), cam.transform.position);
        // At 0.2 s the camera is still offset by more than 0.3 on x, within the 0.5 intensity.
        Seconds(0.2f);
        Assert.True(Mathf.Abs(cam.transform.position.x) > 0.3f);
        Seconds(0.2f);
        Assert.Equal(new Vector3(0, 0, -10), cam.transform.position);

        // Screen y 540 + 3 * 108 is world y 3, where the freestyle button's tap area sits; the
        // first tap starts the looping freestyle sound.
        Touch(960, 540 + 3 * 108);
        Lift();
        Assert.True(Playing(free));
        // A second tap on the same area stops the loop.
        Touch(960, 540 + 3 * 108);
        Lift();
        Assert.False(Playing(free));

        // The expected result is that this event, and not a completed round, puts "apple" into the
        // "item" slot.
        GlobalEvents.Invoke(new OnShowItemEvent());
        Assert.Equal("apple", eyes.GetComponent<SkeletonAnimation>().Skeleton.FindSlot("item").Attachment.Name);
    }

    [Fact]
    public void TouchesClickButtonsTapAreasAndSwapSprites()
    {
        var scene = Inactive("Scene");
        Camera(scene);
        var button = C("Button", scene);
        var door = C("Door", scene);
        var lamp = C("Lamp", scene);
        door.SetActive(false);
        AudioAsset press = Asset("press"), release = Asset("release"), tapSound = Asset("tap"), tapRelease = Asset("untap");
        // A 2 x 2 box at the origin covers the centre of the screen; a click enables the door and
        // plays press and release sounds.
        var click = Add<EnableOnButton>(button, "area", Add<BoxCollider2D>(button, "size", new Vector2(2, 2)), "enableOnTap", door, "enable", true, "pressAudio", press, "releaseAudio", release);
        var clicks = 0;
        click.onClickedEvent += () => clicks++;
        var tapper = C("Tapper", scene, 5);
        var particles = tapper.AddComponent<ParticleSystem>();
        Add<PlayParticleOnTap>(tapper, "tapArea", Add<BoxCollider2D>(tapper), "particle", particles, "tapSound", tapSound, "tapReleaseSound", tapRelease);
        var switcher = C("Switch", scene, -5);
        Add<EnableOnTap>(switcher, "tapArea", Add<BoxCollider2D>(switcher), "objectToActivate", lamp);
        var tile = C("Tile", scene, 0, 3);
        var sprite = Sprite.Create(null, new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f));
        Add<ChangeSpriteOnTouchElement>(tile, "collisionArea", Add<BoxCollider2D>(tile), "spriteRenderer", tile.AddComponent<SpriteRenderer>(), "spriteToChangeTo", sprite);
        var brush = C("Brush", scene, 0, -3);
        Add<ChangeSpriteOnTouch>(scene, "elements", new[] { tile.GetComponent<ChangeSpriteOnTouchElement>() }, "collidersToListenTo", new Collider2D[] { Add<BoxCollider2D>(brush) });
        var events = new List<string>();
        GlobalEvents.AddListener<TapEvent>(e => events.Add("tap " + e.Target.name));
        GlobalEvents.AddListener<TapReleasedEvent>(e => events.Add("release " + e.Target.name));
        scene.SetActive(true);

        // The press sound plays at touch-down, before any release.
        Touch(960, 540);
        Assert.True(Playing(press));
        // A 5-pixel move before release still counts as one click; the next test shows that 30
        // pixels does not.
        Touch(965, 540, TouchPhase.Moved);
        Touch(965, 540, TouchPhase.Ended);
        Lift();
        Assert.Equal(1, clicks);
        Assert.True(door.activeSelf && Playing(release));

        // 540 pixels right of centre is x = 5, the Tapper's position, so its particles and tap
        // sound start.
        Touch(960 + 540, 540);
        Assert.True(particles.isPlaying && Playing(tapSound));
        Lift();
        Assert.True(Playing(tapRelease));
        // 540 pixels left of centre is x = -5, the switch; the lamp was created active and is
        // expected inactive after this tap.
        Touch(960 - 540, 540);
        Lift();
        Assert.False(lamp.activeSelf);
        Assert.Equal(new[] { "tap Tapper", "release Tapper", "tap Switch", "release Switch" }, events);

        // in AR the tap is read at the AR input dot
        var ar = Inactive("ARControl");
        // The AR component is disabled straight away, and the test then expects its input dot, not
        // the finger, to be used as the tap point.
        Add<ARControl>(ar, "spareCamera", C("Spare", ar), "isplaying", true, "inputDot", new Vector2(5 / 1.8f, 0)).enabled = false;
        ar.SetActive(true);
        // The finger is at the screen corner, yet the tap lands on the Tapper at x = 5, so it
        // becomes the fifth entry of the event list.
        Touch(0, 0);
        Assert.Equal("tap Tapper", events[4]);

        Assert.Null(tile.GetComponent<SpriteRenderer>().sprite);
        // Moving the listened-to brush collider onto the tile triggers the swap on the next frame;
        // the renderer had no sprite before.
        brush.transform.position = tile.transform.position;
        EngineHost.RunFrame();
        Assert.Same(sprite, tile.GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void AReleaseOutsideTheWiggleRoomIsNoClick()
    {
        var scene = Inactive("Scene");
        Camera(scene);
        AudioAsset press = Asset("press"), release = Asset("release");
        // A 4 x 4 box, so a 30-pixel move stays well inside the area; the missing click comes from
        // how far the finger moved, not from leaving the box.
        var button = Add<Utils.Button>(scene, "area", Add<BoxCollider2D>(scene, "size", new Vector2(4, 4)), "pressAudio", press, "releaseAudio", release);
        var clicks = 0;
        button.onClickedEvent += () => clicks++;
        scene.SetActive(true);

        Touch(960, 540);
        // With no click, the expected result is no release sound while the press sound still
        // plays.
        Touch(990, 540, TouchPhase.Moved);
        Touch(990, 540, TouchPhase.Ended);
        Lift();
        Assert.Equal(0, clicks);
        Assert.True(Playing(press));
        Assert.False(Playing(release));
    }

    [Fact]
    public void SwipesValidateByAreaDirectionDistanceAndSpeedAndNotTheWrongWay()
    {
        var scene = Inactive("Scene");
        Camera(scene);
        var pad = C("Pad", scene);
        var area = Add<AreaSwipe>(pad, "area", Add<BoxCollider2D>(pad, "size", new Vector2(4, 4)));
        // Direction 2 is checked against a rightward swipe and direction 1 against an up-and-right
        // one, each with a 0.1 epsilon.
        var east = Add<DirectionalSwipe>(pad, "direction", 2, "epsilon", 0.1f);
        var northEast = Add<DirectionalSwipe>(pad, "direction", 1, "epsilon", 0.1f);
        var far = Add<DistanceSwipe>(pad, "distance", 50f);
        var fast = Add<VelocitySwipe>(pad, "velocity", new Vector2(10, 0));
        // The combined swipe is valid only while all four conditions hold, and onSwipeValid is
        // counted on each valid move.
        var all = Add<MultiConditionalSwipe>(pad, "conditions", new Swipe[] { area, east, far, fast });
        int fired = 0, errors = 0;
        all.onSwipeValid += () => fired++;
        Application.logMessageReceived += (m, s, t) => errors += t == LogType.Exception ? 1 : 0;
        scene.SetActive(true);

        Touch(900, 540);
        // Moves of 20 pixels per frame from a start at 900: after 40 pixels the 50 distance is not
        // reached, after 60 it is, so x = 960, 980 and 1000 are the three valid moves.
        for (int x = 920; x <= 1000; x += 20)
        {
            Touch(x, 540, TouchPhase.Moved);
            Assert.True(area.SwipeValid && east.SwipeValid && fast.SwipeValid);
            // Area, east and speed hold from the first move; only the distance gates the combined
            // result.
            Assert.Equal(x >= 960, all.IsValid);
        }
        // Ending the touch and lifting must not log an exception.
        Assert.Equal(3, fired);
        Touch(1000, 540, TouchPhase.Ended);
        Lift();
        Assert.Equal(0, errors);

        Touch(1000, 540);
        // A straight 30-pixel upward move fails the east direction and the combined check while
        // staying inside the area, and fires nothing more.
        Touch(1000, 570, TouchPhase.Moved);
        Assert.True(area.SwipeValid);
        Assert.False(east.SwipeValid || all.IsValid);
        Assert.Equal(3, fired);
        Touch(1000, 570, TouchPhase.Ended);
        Lift();

        Touch(900, 500);
        // Equal moves in x and y, 30 pixels each, satisfy the up-and-right direction.
        Touch(930, 530, TouchPhase.Moved);
        Assert.True(northEast.SwipeValid);
    }

    [Fact]
    public void TheSpawnerPlacesARandomSpawnableItemOnEveryEmptyPoint()
    {
        var scene = Inactive("Scene");
        var inventory = Add<Inventory>(C("Inventory", scene));
        // Three spawnable gems against two spawn points, so one must wait in the inventory.
        var gems = new[] { "A", "B", "C" }.Select(n => Add<SimpleSpawnableInventoryItem>(C(n, scene))).ToArray();
        Transform[] points = { C("P1", scene, 1, 2).transform, C("P2", scene, 3, 4).transform };
        // The spawner reads the inventory and fills the empty points with items it takes out of
        // it.
        Add<InstantInventorySpawner>(C("Spawner", scene), "inventory", inventory, "spawnPoints", points);
        var removed = new List<InventoryItem>();
        inventory.onItemRemovedEvent += removed.Add;
        scene.SetActive(true);

        foreach (var gem in gems)
        {
            inventory.AddItem(gem);
        }
        Assert.DoesNotContain(gems, g => g.gameObject.activeSelf);
        // The three items added while the scene is live stay inactive until a frame runs.
        EngineHost.RunFrame();
        var placed = gems.Where(g => g.gameObject.activeSelf).ToArray();
        // Every placed gem was removed from the inventory; names sort A, B, C, which matches the
        // order of the filtered gem array.
        Assert.Equal(placed, removed.OrderBy(i => i.name));
        // Points (1, 2) and (3, 4) sorted by x must match the placed gems' positions, so each
        // point got exactly one gem.
        Assert.Equal(points.Select(p => p.position), placed.Select(g => g.transform.position).OrderBy(p => p.x));
        // Two of the three gems were placed, so one is still held.
        Assert.Equal(1, inventory.ItemCount);

        // a destroyed item frees its point for the last gem
        var point = placed[0].transform.position;
        // Destroying a placed gem empties its point; two frames let the destruction finish and the
        // spawner refill the point.
        UnityEngine.Object.Destroy(placed[0].gameObject);
        EngineHost.RunFrames(2);
        // The gem that was not placed is the only one left to fill the freed point, which empties
        // the inventory.
        var last = gems.Except(placed).Single();
        Assert.Equal(0, inventory.ItemCount);
        Assert.True(last.gameObject.activeSelf);
        Assert.Equal(point, last.transform.position);
    }

    [Fact]
    public void AnInventoryWithNothingSpawnableLeavesThePointsEmpty()
    {
        var scene = Inactive("Scene");
        // A Rock is an inventory item but not a spawnable one, so the spawner must skip it.
        var rock = Add<Rock>(C("Rock", scene));
        var inventory = Add<Inventory>(C("Inventory", scene), "items", new List<InventoryItem> { rock });
        Add<InstantInventorySpawner>(C("Spawner", scene), "inventory", inventory, "spawnPoints", new[] { C("P", scene, 1, 2).transform });
        scene.SetActive(true);

        // Three frames with only the rock pass, and the point stays empty while the rock stays
        // inactive and in the inventory.
        EngineHost.RunFrames(3);
        Assert.False(rock.gameObject.activeSelf);
        Assert.Equal(1, inventory.ItemCount);
        var gem = Add<SimpleSpawnableInventoryItem>(C("Gem", scene));
        // A spawnable gem added later takes the still-empty point at (1, 2) on the next frame.
        inventory.AddItem(gem);
        EngineHost.RunFrame();
        Assert.True(gem.gameObject.activeSelf);
        Assert.Equal(new Vector3(1, 2, 0), gem.transform.position);
    }
}
