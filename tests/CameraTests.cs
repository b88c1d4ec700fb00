/*
 * Exercises the menu camera and the two-player split screen by building small scenes of inactive
 * objects, switching them on and driving EngineHost frame by frame with fake touches and screen
 * sizes. Menu wires one camera object with a swipe, a parallax effect over two layers and a
 * scaler, plus a separate, disabled hop toward a target. It returns the pieces the tests inspect.
 * Split gives each of two players its own camera under a CameraMode object and can switch it to
 * the vertical mode after the first frame.
 */
using SimonSays;
using UnityEngine;
using Xunit;

public class CameraTests : GameTest
{
    /// <summary>
    /// Sends one touch at screen height 960 with the given phase and x, then runs a single frame so
    /// components read it.
    /// </summary>
    private static void Touch(TouchPhase phase, float x)
    {
        EngineHost.SetTouches(new Touch { position = new Vector2(x, 960), phase = phase });
        EngineHost.RunFrame();
    }

    /// <summary>The portrait main menu: a swiping camera with two parallax layers and a hop to x 6.</summary>
    private static (MainMenuCameraSwipe, GameObject, CameraHop) Menu(GameObject scene, float speed, float hopTo = 6f)
    {
        // A portrait screen of 1080 by 1920, an aspect of 0.5625, from which the expected camera
        // size in the first test is derived.
        EngineHost.ScreenWidth = 1080;
        EngineHost.ScreenHeight = 1920;
        var cam = Inactive("Main Camera", scene.transform);
        cam.tag = "MainCamera";
        cam.SetActive(true);
        var camera = cam.AddComponent<Camera>();
        var target = Inactive("Target", scene.transform);
        target.transform.position = new Vector3(hopTo, 0, 0);
        target.SetActive(true);
        // The hop gets its target at hopTo on x and is disabled before its object activates, so
        // the camera stays still until a test sets enabled.
        var hop = Add<CameraHop>(Inactive("Hop", scene.transform), "cam", camera, "hopTowards", target.transform, "speed", speed, "secondsToDamp", 0.5f, "horizontal", true);
        hop.enabled = false;
        hop.gameObject.SetActive(true);
        // The swipe may move the camera between -10 and 10 on x; a test narrows this with SetField
        // before the scene activates.
        var swipe = Add<MainMenuCameraSwipe>(cam, "mainCam", camera, "minDistance", -10, "maxDistance", 10, "dampSpeed", 0.05f, "firstTimeStarted", true);
        var far = Inactive("Far", scene.transform);
        var near = Inactive("Near", scene.transform);
        // The far layer is listed before the near one; the tests expect the near layer to match
        // the camera's x and the far one to sit at half of it.
        Add<ParallaxCameraEffect>(cam, "cameraSwipe", swipe, "layers", new[] { far, near }, "velocityMultiplier", 0.5f, "cameraHops", new[] { hop });
        Add<CameraScaler>(cam, "cam", camera);
        far.SetActive(true);
        near.SetActive(true);
        return (swipe, near, hop);
    }

    [Fact]
    public void MenuCameraSwipesCoastsHopsAndFitsTheScreen()
    {
        var scene = Inactive("Menu");
        var (swipe, near, hop) = Menu(scene, 5f);
        Add<Alpha.SetTargetFPS>(scene, "targetFrameRate", 60);
        var ui = Inactive("Title", scene.transform);
        Add<PositionWorldUIElement>(ui, "x", 0.5f, "y", 1f);
        scene.SetActive(true);
        EngineHost.RunFrame();
        var cam = swipe.transform;
        // Expected size: 0.5625 - 0.55 = 0.0125, times 7.6 is 0.095, so 6 - 0.095 = 5.905, the
        // same value the title's y is checked against below.
        Assert.Equal(6 - (0.5625f - 0.55f) * 7.6f, swipe.GetComponent<Camera>().orthographicSize, 3);
        ui.SetActive(true);
        Assert.Equal(new Vector3(0, 5.905f, 0), ui.transform.position);

        Touch(TouchPhase.Began, 540);
        Touch(TouchPhase.Moved, 440);
        Touch(TouchPhase.Moved, 340);
        // Dragging 200 pixels to the left moves the camera right, to about 1.23.
        Assert.Equal(1.23f, cam.position.x, 2);
        Touch(TouchPhase.Ended, 340);
        EngineHost.SetTouches();
        Seconds(1);
        // After release the camera coasts on and ends between 4 and 5 within one second, then
        // stays put.
        Assert.InRange(cam.position.x, 4, 5);
        float rest = cam.position.x;
        Seconds(1);
        Assert.Equal(rest, cam.position.x);
        // The near layer rests at the camera's x and the far layer at half of it.
        Assert.Equal(rest, near.transform.position.x, 3);
        Assert.Equal(rest / 2, GameObject.Find("Far").transform.position.x, 3);

        // Deactivating, moving the camera to zero and reactivating must leave it at its resting x
        // again.
        swipe.gameObject.SetActive(false);
        cam.position = Vector3.zero;
        swipe.gameObject.SetActive(true);
        Assert.Equal(rest, cam.position.x);

        int arrived = 0;
        hop.OnCameraHopArrived += () => arrived++;
        hop.enabled = true;
        // At speed 5 the hop reaches x 6 within three seconds, raises its arrival event once and
        // disables itself.
        Seconds(3);
        Assert.Equal(1, arrived);
        Assert.False(hop.enabled);
        Assert.Equal(6, cam.position.x, 0);
        Assert.Equal(cam.position.x, near.transform.position.x, 3);
    }

    [Fact]
    public void SwipeIsHeldWithinItsLimits()
    {
        var scene = Inactive("Menu");
        var swipe = Menu(scene, 5f).Item1;
        EngineHost.SetField(swipe, "maxDistance", 3);
        EngineHost.SetField(swipe, "minDistance", -3);
        scene.SetActive(true);
        foreach (int dir in new[] { -1, 1 })
        {
            Touch(TouchPhase.Began, 540);
            for (int i = 1; i < 5; i++)
            {
                Touch(TouchPhase.Moved, 540 + dir * 100 * i);
                Assert.InRange(swipe.transform.position.x, -3, 3);
            }
            Touch(TouchPhase.Ended, 540);
            EngineHost.SetTouches();
            Seconds(2);
            // The camera moves against the finger: with dir 1 the finger goes right and x must end
            // between -3 and -2.3, never past the limit of 3.
            Assert.InRange(-dir * swipe.transform.position.x, 2.3f, 3);
        }
    }

    [Fact]
    public void HopPassingItsTargetArrivesOnceAndATouchSkipsTheHop()
    {
        var scene = Inactive("Menu");
        var (swipe, _, hop) = Menu(scene, 600f, 15f);
        scene.SetActive(true);
        int arrived = 0;
        hop.OnCameraHopArrived += () => arrived++;
        hop.enabled = true;
        Seconds(1);
        // At speed 600 the camera goes past the target at 15 and is expected to stay at 20, with
        // the arrival counted once.
        Assert.Equal(20, swipe.transform.position.x, 3);
        Assert.Equal(1, arrived);

        GameObject.Find("Target").transform.position = new Vector3(-100, 0, 0);
        hop.enabled = true;
        // A touch while the hop runs ends it: arrival is raised a second time, the hop is disabled
        // and the camera stays at 10, the maxDistance set in Menu, instead of reaching -100.
        Touch(TouchPhase.Began, 540);
        Seconds(1);
        Assert.Equal(2, arrived);
        Assert.False(hop.enabled);
        Assert.Equal(10, swipe.transform.position.x, 3);
    }

    /// <summary>
    /// Applies width and height before the first frame so the cameras are set up for them,
    /// registers each player's camera through SSMulitplayerInfo, and switches to the vertical mode
    /// only when asked.
    /// </summary>
    private static Camera[] Split(int width, int height, bool vertical = false)
    {
        EngineHost.ScreenWidth = width;
        EngineHost.ScreenHeight = height;
        var scene = Inactive("Multiplayer");
        var mode = scene.AddComponent<CameraMode>();
        var cams = new Camera[2];
        for (int i = 0; i < 2; i++)
        {
            var player = Inactive("Player" + i, scene.transform);
            cams[i] = Inactive("Camera", player.transform).AddComponent<Camera>();
            cams[i].gameObject.SetActive(true);
            Add<SSMulitplayerInfo>(player, "cam", cams[i]);
            player.SetActive(true);
        }
        scene.SetActive(true);
        EngineHost.RunFrame();
        if (vertical)
        {
            mode.SetMode(CameraMode.mode.Vertical);
        }
        return cams;
    }

    [Fact]
    public void TwoPlayersSplitTheScreenSideBySideOrStacked()
    {
        var cams = Split(1920, 1080);
        Assert.Equal(new Rect(0, 0, 0.5f, 1), cams[0].rect);
        Assert.Equal(new Rect(0.5f, 0, 0.5f, 1), cams[1].rect);
        Assert.Equal(14.9f, cams[1].orthographicSize);
        // Side by side on a 1920 by 1080 screen, the first camera is also expected to be rotated
        // to 270 degrees about z.
        Assert.Equal(270, cams[0].transform.eulerAngles.z, 3);

        // Reset clears the engine so the second Split starts from an empty scene.
        EngineHost.Reset();
        cams = Split(1920, 1080, true);
        Assert.Equal(new Rect(0, 0, 1, 0.5f), cams[0].rect);
        Assert.Equal(new Rect(0, 0.5f, 1, 0.5f), cams[1].rect);
        Assert.Equal(8.3f, cams[0].orthographicSize);
    }

    [Fact]
    public void NarrowScreenSplitsSideBySideWithTheLargerSizeOrStacked()
    {
        var cams = Split(1024, 768);
        Assert.Equal(new Rect(0, 0, 0.5f, 1), cams[0].rect);
        Assert.Equal(new Rect(0.5f, 0, 0.5f, 1), cams[1].rect);
        // On 1024 by 768 the split stays side by side but the expected size grows to 19.67.
        Assert.Equal(19.67f, cams[0].orthographicSize);

        EngineHost.Reset();
        cams = Split(1024, 768, true);
        Assert.Equal(new Rect(0, 0, 1, 0.5f), cams[0].rect);
        Assert.Equal(new Rect(0, 0.5f, 1, 0.5f), cams[1].rect);
    }
}
