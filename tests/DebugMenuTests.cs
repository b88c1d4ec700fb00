/*
 * Checks the debug menu: a three-finger hold opens it, drawing tab names, close and pause buttons
 * and the logged messages, and clicks at set x positions switch tabs, pause, unpause and close it.
 */
using UnityEngine;
using Utils;
using Xunit;

public class DebugMenuTests : GameTest
{
    private class Other : DebugMenuComponent
    {
        public override void Draw(Rect context)
        {
            GUI.Label(context, "other");
        }
    }

    /// <summary>
    /// Presses and releases the left mouse button at x and height 1020 across two frames and
    /// returns the text drawn in the last one, joined with bars.
    /// </summary>
    private static string Click(float x)
    {
        EngineHost.SetMousePosition(new Vector3(x, 1020));
        EngineHost.SetMouseButton(0, true);
        EngineHost.RunFrame();
        EngineHost.SetMouseButton(0, false);
        EngineHost.RunFrame();
        return string.Join("|", EngineHost.GUIText);
    }

    [Fact]
    public void ThreeFingersForThreeSecondsOpenTheLogWithTabsPauseAndClose()
    {
        var menu = Inactive("Debug");
        menu.AddComponent<DebugMenu>();
        Inactive("Console", menu.transform).AddComponent<ConsoleDebugMenu>().gameObject.SetActive(true);
        Inactive("Other", menu.transform).AddComponent<Other>().gameObject.SetActive(true);
        menu.SetActive(true);
        Debug.Log("hello");
        Debug.LogWarning("careful");
        var finger = new Touch { phase = TouchPhase.Stationary };
        EngineHost.SetTouches(finger, finger, finger);
        // Three stationary touches held for 2.9 s draw nothing; 0.2 s more passes the three-second
        // hold.
        Seconds(2.9f);
        Assert.Empty(EngineHost.GUIText);
        Seconds(0.2f);
        Assert.Equal("|ConsoleDebugMenu|Other|X|Pause|[Log] hello|[Warning] careful", string.Join("|", EngineHost.GUIText));

        EngineHost.SetTouches();
        Assert.EndsWith("Unpause|[Log] hello|[Warning] careful", Click(1750));
        // The button near x 1750 toggles pause: Time.timeScale goes to 0 here, and the press at
        // 1760 below brings it back to 1.
        Assert.Equal(0, Time.timeScale);
        // x 250 selects the Other tab and x 100 the console tab again; the pause label is kept
        // across tabs.
        Assert.EndsWith("Unpause|other", Click(250));
        Assert.EndsWith("Pause|other", Click(1760));
        Assert.Equal(1, Time.timeScale);
        Assert.EndsWith("careful", Click(100));
        Click(1750);
        // x 1820 closes the menu, leaving nothing drawn while the game stays paused.
        Assert.Equal("", Click(1820));

        // paused and closed, the hold still reopens it
        EngineHost.SetTouches(finger, finger, finger);
        Seconds(3.1f);
        Assert.Contains("Unpause", EngineHost.GUIText);
    }
}
