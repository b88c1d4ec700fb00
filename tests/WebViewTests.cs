/*
 * Each test gets a fresh fixture from the constructor: an inactive Menu scene whose LocalEvents
 * counts GoToMainMenuEvent in menus, a web view, a button opening a URL, a back button with an
 * image, a panel that hides the other buttons, and an exit component, with the back button and
 * exit registered on the dispatcher. The children are activated there but only run once a test
 * turns the scene on. The tests check that an open page hides the back button and takes Escape
 * until closed, that Escape and the back button raise menu events when no page is open, and that
 * texts and the tweet link are translated.
 */
using StateEvents;
using UnityEngine;
using UnityEngine.UI;
using Utils;
using Xunit;

public class WebViewTests : GameTest
{
    private int menus;
    private readonly GameObject scene;
    private readonly WebViewComponent webview;
    private readonly Image backImage;
    private readonly GameObject hidden, panel;

    /// <summary>
    /// A board with a web page button, a back button and the exit on Escape, joined to one dispatcher,
    /// and a menu page panel that updates before the exit.
    /// </summary>
    public WebViewTests()
    {
        scene = Inactive("Menu");
        EngineHost.RegisterResource("AudioMixer", new UnityEngine.Audio.AudioMixer());
        var events = scene.AddComponent<LocalEvents>();
        events.AddListener<GoToMainMenuEvent>(e => menus++);
        var cam = Inactive("Main Camera", scene.transform);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        webview = Inactive("WebView", scene.transform).AddComponent<WebViewComponent>();
        var button = Inactive("Privacy", scene.transform);
        Add<WebViewButton>(button, "webview", webview, "url", "http://example.org/privacy", "area", button.AddComponent<BoxCollider2D>());
        var back = Inactive("Back", scene.transform);
        back.transform.position = new Vector3(3, 3, 0);
        backImage = back.AddComponent<Image>();
        hidden = Inactive("Buttons", scene.transform);
        panel = Inactive("Panel");
        // The panel is outside the scene, so a test must activate it itself.
        Add<MainMenuWebviewButton>(panel, "webview", webview, "objectsToDissable", new[] { hidden });
        var exit = Inactive("Exit", scene.transform).AddComponent<ExitGame>();
        ICommunicantUtils.RegisterEventDispatcher(events, null, Add<BackButton>(back, "area", back.AddComponent<BoxCollider2D>()), exit);
        // Activates only direct children; the scene itself stays inactive.
        foreach (Transform t in scene.transform)
        {
            t.gameObject.SetActive(true);
        }
    }

    [Fact]
    public void PageOpensLocksBackAndExitAndClosesAndTheTweetLinkIsTranslated()
    {
        // The panel is activated first, and hidden is off right after the scene turns on.
        panel.SetActive(true);
        scene.SetActive(true);
        Assert.False(hidden.activeSelf);

        // The tap at the origin hits the Privacy collider; while the page is open the back image's
        // alpha is 0.
        TapAt(Vector3.zero);
        Assert.Equal("OpenURL http://example.org/privacy", EngineHost.Log[0]);
        Assert.Equal(0, backImage.color.a);
        // Escape closes the page instead of exiting: no menu event, the back image shows again and
        // the buttons return.
        Escape();
        Assert.Equal(0, menus);
        Assert.True(backImage.color.a == 1 && hidden.activeSelf);

        // Dutch selects that line from JTFTranslations, applied after one frame.
        EngineHost.SystemLanguage = SystemLanguage.Dutch;
        var label = Inactive("Invite", scene.transform);
        var text = label.AddComponent<Text>();
        Add<LocaliseText>(label, "text", text, "textFilePath", "JTFTranslations");
        label.SetActive(true);
        EngineHost.RunFrame();
        Assert.Equal("Kom dit leuke muziekspel met mij spelen!", text.text);

        EngineHost.SystemLanguage = SystemLanguage.German;
        var info = ScriptableObject.CreateInstance<GlobalAppInfoData>();
        EngineHost.SetField(info, "gameName", "Jam Town");
        EngineHost.SetField(info, "onelink", "http://onelink.to/jt");
        EngineHost.RegisterResource("GlobalAppInfoData", info);
        // The tweet text joins gameName, the German invitation and the onelink, URL-escaped, with
        // lang=de.
        Add<Twitter>(Inactive("Share", scene.transform), "webview", webview).ShareToTwitter();
        Assert.Equal("OpenURL http://twitter.com/intent/tweet?text=Jam%20Town%20-%20Komm%20und%20spiel%20dieses%20lustige%20Musikspiel%20mit%20mir!%20%3A%20http%3A%2F%2Fonelink.to%2Fjt&amp;lang=de", EngineHost.Log[1]);
    }

    [Fact]
    public void ClosingAPageThatIsNotOpenLeavesBackAndExitWorking()
    {
        int closed = 0;
        GlobalEvents.AddListener<WebViewEvent>(e => closed += e.Key == "Closed" ? 1 : 0);
        scene.SetActive(true);
        // With no page open, Escape still reports one Closed event and the exit raises one menu
        // event.
        Escape();
        Assert.Equal(1, closed);
        Assert.Equal(1, menus);
        Assert.Equal(1, backImage.color.a);

        // The back button at (3, 3, 0) raises the second menu event within 1.1 s.
        TapAt(new Vector3(3, 3, 0));
        Seconds(1.1f);
        Assert.Equal(2, menus);
    }
}
