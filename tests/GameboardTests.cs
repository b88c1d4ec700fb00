/*
 * Tests board completion and the play counts kept in PlayerPrefs. Board builds a board whose
 * creature's win animation sends CompletedGameboard on start and stop, and
 * GeneralGameboardFunctions completes it once enough such events arrive. Leave and LoadMenu
 * destroy boards and pass through the menu, after which the counts are read back. Each test gets
 * its own mixer and a 3-second cheer asset from the constructor, and Board stores the last built
 * creature for the test to play.
 */
using System.Collections.Generic;
using System.Linq;
using Spine.Unity;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Utils;
using Xunit;
using Object = UnityEngine.Object;

public class GameboardTests : GameTest
{
    private readonly AudioMixer mixer;
    private readonly AudioAsset cheer;
    /// <summary>
    /// Set by each call to Board; tests play "win" on it.
    /// </summary>
    private AnimationController creature;

    public GameboardTests()
    {
        mixer = Mixer();
        cheer = Asset("cheer", 3f);
    }

    /// <summary>
    /// A board as its prefab holds it: a creature whose "win" animation sends CompletedGameboard when it
    /// starts and when it stops.
    /// </summary>
    private GameObject Board(int id, int eventsRequired = 1)
    {
        // The skeleton data holds one animation, "win", lasting 1 s.
        var data = new Spine.SkeletonData();
        data.AddAnimation("win", 1f);
        var board = Inactive("Board");
        Add<Gameboard>(board, "id", id);
        Add<GameboardStatusTracker>(board, "analyticComponent", board.AddComponent<AnalyticComponent>());
        var go = Inactive("Creature", board.transform);
        var entry = Add<AnimationEntry>(Inactive("win", go.transform), "key", "win", "spineAnimation", "win");
        Add<SendEventOnStart>(entry.gameObject, "event", "CompletedGameboard");
        Add<SendEventOnStop>(entry.gameObject, "event", "CompletedGameboard");
        entry.gameObject.SetActive(true);
        creature = Add<AnimationController>(go, "animations", new List<AnimationEntry> { entry });
        var skeleton = go.GetComponent<SkeletonAnimation>();
        skeleton.skeletonDataAsset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
        skeleton.skeletonDataAsset.SkeletonData = data;
        EngineHost.SetField(creature, "skeletonAnimation", skeleton);
        EngineHost.SetField(creature, "eventDispatcher", go.GetComponent<LocalEvents>());
        go.SetActive(true);
        // eventsRequired sets how many events from the creature's LocalEvents complete the board;
        // the cheer is the completion sound.
        Add<GeneralGameboardFunctions>(board, "localEvents", new[] { go.GetComponent<LocalEvents>() }, "completeEventsRequired", eventsRequired,
            "completionAudioAsset", cheer, "completionDelay", 1f);
        board.SetActive(true);
        EngineHost.RunFrame();
        return board;
    }

    private static void Leave(GameObject board)
    {
        // Destroy takes effect at the end of the frame, so a frame is run for the board to be
        // gone.
        Object.Destroy(board);
        EngineHost.RunFrame();
    }

    /// <summary>The menu's scene loads, with its GameboardCompletionReset.</summary>
    private static void LoadMenu()
    {
        var menu = Inactive("Menu");
        menu.AddComponent<GameboardCompletionReset>();
        menu.SetActive(true);
        Leave(menu);
    }

    private static string Counts(int id)
    {
        // Reads four counters for the board, e.g. num_times_started_3 through
        // num_times_finished_3, in the order started, started after finish, stopped, finished.
        return string.Join(",", new[] { "started_", "started_after_finish_", "stopped_", "finished_" }.Select(k => PlayerPrefs.GetInt("num_times_" + k + id)));
    }

    [Fact]
    public void CompletingABoardLocksTheBackButtonMuzzlesTheMusicCheersFadesAndCountsAFinish()
    {
        MainCamera();
        var ui = Inactive("UI");
        Add<BackButton>(ui, "area", ui.AddComponent<BoxCollider2D>());
        ui.AddComponent<Image>();
        ui.AddComponent<MusicMuzzler>();
        ui.SetActive(true);
        LoadMenu();
        var board = Board(3);

        creature.Play("win");
        EngineHost.RunFrame();
        // One frame after the win starts, the music group is muzzled to -20 dB and the cheer
        // plays.
        Assert.Equal(-20f, Db(mixer));
        Assert.True(Dependencies.Get<AudioManager>().IsPlaying(cheer));
        foreach (var phase in new[] { TouchPhase.Began, TouchPhase.Ended })
        {
            // A tap at the screen centre, over the back button, must not start a fade while
            // completion runs.
            EngineHost.SetTouches(new Touch { position = new Vector2(960, 540), phase = phase });
            EngineHost.RunFrame();
        }
        EngineHost.SetTouches();
        Assert.Null(GameObject.Find("Fade"));

        Seconds(1.25f);
        // 1.25 s later a Fade object shows more than 0.4 alpha and music is below -20 dB; one
        // second more and the fade is gone.
        Assert.True(GameObject.Find("Fade").GetComponent<Image>().color.a > .4f);
        Assert.True(Db(mixer) < -20f);
        Seconds(1f);
        Assert.Null(GameObject.Find("Fade"));
        Leave(board);
        LoadMenu();
        // One start and one finish, with no later start and no stop.
        Assert.Equal("1,0,0,1", Counts(3));
    }

    [Fact]
    public void CountsAddUpOverSessionsAndLaterStartsCountApart()
    {
        LoadMenu();
        var board = Board(5);
        creature.Play("win");
        Seconds(2f);
        // switched off and on after its finish, the board's next leave is a stop
        board.SetActive(false);
        board.SetActive(true);
        Leave(board);
        Leave(Board(5));
        LoadMenu();
        Leave(Board(5));
        LoadMenu();
        // Across the three visits the tally is two starts, two starts after a finish, three stops
        // and one finish.
        Assert.Equal("2,2,3,1", Counts(5));
    }

    [Fact]
    public void AFinishedBoardLeftByEscapeIsSavedOnceTheMenuLoads()
    {
        Prefab("Menu", go => go.AddComponent<GameboardCompletionReset>());
        Prefab("Board5", go =>
        {
            Add<Gameboard>(go, "id", 5);
            Add<GameboardStatusTracker>(go, "analyticComponent", go.AddComponent<AnalyticComponent>());
            var functions = Add<GeneralGameboardFunctions>(go, "localEvents", new LocalEvents[0], "completionDelay", 0f);
            Add<CompleteOnEnable>(go, "gameboardFunction", functions);
            Add<ExitGame>(go);
        });
        Node menu = Node("Menu", true), board = Node("Board5");
        Link(menu, board, On<StateEvents.GoToGameboardFiveEvent>());
        Link(board, menu, On<StateEvents.GoToMainMenuEvent>());
        // The event moves the state machine to Board5, whose CompleteOnEnable finishes it; Escape,
        // handled by ExitGame, is then expected to bring back the menu, where the finish is saved.
        Run(menu, board).Invoke(new StateEvents.GoToGameboardFiveEvent());
        Seconds(2f);
        Escape();
        Assert.Equal("1,0,0,1", Counts(5));
    }

    [Fact]
    public void CompletionWaitsForTheRequiredNumberOfEvents()
    {
        Board(4, 2);
        creature.Play("win");
        EngineHost.RunFrame();
        // With two events required, one frame after the first play does not complete the board;
        // the second play does.
        Assert.False(Dependencies.Get<AudioManager>().IsPlaying(cheer));
        creature.Play("win");
        EngineHost.RunFrame();
        Assert.True(Dependencies.Get<AudioManager>().IsPlaying(cheer));
    }

    [Fact]
    public void StoppingABoardThatIsNotActiveStopsNothing()
    {
        var manager = Dependencies.Get<GameboardStatusManager>();
        var one = Board(1);
        var two = Board(2);
        one.SetActive(false);
        // Deactivating the first board while the second is shown counts no stop and leaves both
        // marked active; only deactivating the second clears its flag.
        Assert.All(manager.Gameboards.Take(2), b => Assert.True(b.Active && b.NumTimesStoppedSession == 0));
        two.SetActive(false);
        Assert.Equal(new[] { true, false }, manager.Gameboards.Take(2).Select(b => b.Active));
    }
}
