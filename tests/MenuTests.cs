/*
 * Tests the menu settings, the parental gate, the pay wall and the agreement panels by building
 * each scene from named empty objects, so components find their parts by path. Menu makes the UI
 * with UIControls plus a kept object holding PayingControl, and Pay adds a Deblocking scene whose
 * product buttons and locks line up with the Shop names by index. Gate adds nine numbered buttons
 * to a UIPatriarchControl; Shown reads the three numbers it asks for and Pick clicks them. Sound
 * tests drive SoundSettings, MusicMuzzler and AudioFade against the mixer from Mixer.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Utils;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// The pay tests pair these names with PayingKind.allProducts by index, e.g. BtnBees at 1 for
    /// bees; Find matches them literally.
    /// </summary>
    static readonly string[] Shop = { "BtnBeaver", "BtnBees", "BtbBirds", "BtnForgs", "BtnDouble" };

    /// <summary>The object at a path under parent, made (active) where missing.</summary>
    static GameObject Go(Transform parent, string path)
    {
        // Each segment is looked up under the current parent and made when missing, so calling Go
        // twice with one path returns the same object.
        foreach (var name in path.Split('/'))
        {
            // A new GameObject is active, so parts made here start on unless Closed switches them
            // off.
            var t = parent.Find(name) ?? new GameObject(name).transform;
            t.SetParent(parent, false);
            parent = t;
        }
        return parent.gameObject;
    }

    /// <summary>
    /// Checks the child's own active flag, not whether its parents are active.
    /// </summary>
    static bool On(Component c, string path) => c.transform.Find(path).gameObject.activeSelf;

    static GameObject Closed(Transform parent, string path)
    {
        var go = Go(parent, path);
        go.SetActive(false);
        return go;
    }

    /// <summary>A gate as the scene holds it: the numbers' text and nine buttons with off/on looks.</summary>
    static UIPatriarchControl Gate(Transform parent, string path)
    {
        var go = Closed(parent, path);
        var gate = Add<UIPatriarchControl>(go, "TxtNumShow", Go(go.transform, "Txt").AddComponent<Text>());
        for (int i = 1; i <= 9; i++)
        {
            // The for variable is shared by all iterations, so a copy per pass gives each listener
            // its own number.
            int n = i;
            var b = Go(go.transform, "Num" + n).AddComponent<UnityEngine.UI.Button>();
            b.onClick.AddListener(() => gate.BtnNumOnClick(n));
            // Each button gets an active "off" look and an inactive "on" look, which the gate
            // tests read back.
            Go(b.transform, "off");
            Closed(b.transform, "on");
            gate.BtnAllNum.Add(b);
        }
        return gate;
    }

    /// <summary>The gate's numbers, read from its text.</summary>
    static int[] Shown(UIPatriarchControl gate) =>
        gate.TxtNumShow.text.Split('，').Select(w => "壹贰叁肆伍陆柒捌玖".IndexOf(w) + 1).ToArray();

    static void Pick(UIPatriarchControl gate, params int[] nums)
    {
        // Numbers run 1 to 9 and map to BtnAllNum[n - 1]; invoking onClick runs BtnNumOnClick as a
        // press would.
        foreach (int n in nums) gate.BtnAllNum[n - 1].onClick.Invoke();
    }

    /// <summary>The menu scene: UI with BtnPlay and the settings UI, the kept object with the volume and pay results.</summary>
    static UIControls Menu()
    {
        // The UI root stays inactive while its parts are built, so UIControls and the gate only
        // wake once every part exists.
        var ui = Inactive("UI");
        Go(ui.transform, "BtnPlay");
        var m = Go(ui.transform, "Menu");
        var ctl = Add<UIControls>(m, "exitMenu", Closed(m.transform, "Exit"));
        foreach (var p in new[] { "ParentCenter", "Shop", "AboutUS", "Audio" }) Closed(m.transform, p);
        // BtnFull joins the five product buttons under Shop/Animals.
        foreach (var b in Shop.Append("BtnFull")) Go(m.transform, "Shop/Animals/" + b).AddComponent<UnityEngine.UI.Button>();
        foreach (var b in new[] { "BtnAudioYes", "BtnAudioNo" })
        {
            Go(m.transform, "Audio/yinyue/" + b + "/ImgYes");
            Go(m.transform, "Audio/yinyue/" + b + "/ImgNo");
        }
        var slider = Go(m.transform, "Audio/Yinliang/Slider").AddComponent<Slider>();
        slider.onValueChanged.AddListener(v => ctl.AudioValueChange());
        Gate(m.transform, "UIPatriarchControl");
        var xy = Closed(m.transform, "PanelXieYi");
        Add<XY_UI>(xy, "XY_yh", Closed(xy.transform, "yh"), "XY_ys", Closed(xy.transform, "ys"));
        var kept = Inactive("DontDestroy");
        // The kept object holds the UI reference and PayingControl, which later reports purchases
        // to the menu and pay scenes.
        Add<DontDestroy>(kept, "ui", ui);
        Add<PayingControl>(kept);
        kept.SetActive(true);
        ui.SetActive(true);
        EngineHost.RunFrame();
        return ctl;
    }

    [Fact]
    public void SettingsPanelSetsVolumeAndOpensPanels()
    {
        PlayerPrefs.SetFloat("yyaudio", 0.4f);
        var ctl = Menu();
        var slider = ctl.GetComponentInChildren<Slider>(true);
        // The stored yyaudio value 0.4 becomes the listener volume on start, with the "yes" image
        // shown.
        Assert.Equal(0.4f, AudioListener.volume);
        Assert.True(On(ctl, "Audio/yinyue/BtnAudioYes/ImgYes"));

        // The mouse button stays held through both slider changes.
        EngineHost.SetMouseButton(0, true);
        EngineHost.RunFrame();
        slider.value = 0;
        // Volume 0 is saved to yyaudio and flips both buttons' images to the muted look.
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal(0f, PlayerPrefs.GetFloat("yyaudio", 1));
        Assert.True(On(ctl, "Audio/yinyue/BtnAudioYes/ImgNo") && On(ctl, "Audio/yinyue/BtnAudioNo/ImgYes"));
        Assert.False(On(ctl, "Audio/yinyue/BtnAudioYes/ImgYes") || On(ctl, "Audio/yinyue/BtnAudioNo/ImgNo"));
        slider.value = 0.6f;
        Assert.Equal(0.6f, AudioListener.volume);
        Assert.True(On(ctl, "Audio/yinyue/BtnAudioYes/ImgYes") && On(ctl, "Audio/yinyue/BtnAudioNo/ImgNo"));
        EngineHost.SetMouseButton(0, false);

        ctl.BtnAudioOnClick(false);
        // Turning sound off sets volume, saved value and slider all to 0; turning it on sets all
        // three to 1.
        Assert.Equal((0f, 0f, 0f), (AudioListener.volume, PlayerPrefs.GetFloat("yyaudio"), slider.value));
        Assert.True(On(ctl, "Audio/yinyue/BtnAudioYes/ImgNo") && On(ctl, "Audio/yinyue/BtnAudioNo/ImgYes"));
        ctl.BtnAudioOnClick(true);
        Assert.Equal((1f, 1f, 1f), (AudioListener.volume, PlayerPrefs.GetFloat("yyaudio"), slider.value));
        Assert.True(On(ctl, "Audio/yinyue/BtnAudioYes/ImgYes") && On(ctl, "Audio/yinyue/BtnAudioNo/ImgNo"));

        ctl.OpenAndCloseParent(true);
        ctl.OpenAndCloseShop(true);
        ctl.OpenAndCloseRelation(true);
        ctl.OpenAndCloseBtnPlay(false);
        ctl.OpenAndClosePatriarchCintrol(true);
        Assert.True(On(ctl, "ParentCenter") && On(ctl, "Shop") && On(ctl, "AboutUS") && On(ctl, "UIPatriarchControl"));
        Assert.False(On(ctl.transform.parent, "BtnPlay"));
        ctl.OpenAndCloseAudio(true);
        // Opening the audio panel closes the parent centre panel.
        Assert.True(On(ctl, "Audio") && !On(ctl, "ParentCenter"));
        MainCamera();
        var thing = new GameObject("Thing");
        Add<Tap>(thing, "tapArea", thing.AddComponent<BoxCollider2D>());
        int taps = 0;
        GlobalEvents.AddListener<TapEvent>(e => taps++);
        // While the exit panel is open a tap on Thing raises no TapEvent; once it is closed the
        // same tap raises one.
        ctl.OpenAndCloseExit(true);
        TapAt(Vector3.zero);
        Assert.True(On(ctl, "Exit") && taps == 0);
        ctl.OpenAndCloseExit(false);
        TapAt(Vector3.zero);
        Assert.True(!On(ctl, "Exit") && taps == 1);

        // Escape on its own opens the exit panel, and AppExit leaves a Quit entry in the engine
        // log.
        EngineHost.SetKey(KeyCode.Escape, true);
        EngineHost.RunFrame();
        EngineHost.SetKey(KeyCode.Escape, false);
        EngineHost.RunFrame();
        Assert.True(On(ctl, "Exit"));
        ctl.AppExit();
        Assert.Contains("Quit", EngineHost.Log);
    }

    /// <summary>
    /// Like TapAt but at a screen point, with the mouse moved there too, so both touch and mouse
    /// readers see it.
    /// </summary>
    static void Touch(Vector2 p)
    {
        EngineHost.SetMousePosition(p);
        EngineHost.SetTouches(new UnityEngine.Touch { position = p, phase = TouchPhase.Began });
        EngineHost.RunFrame();
        EngineHost.SetTouches(new UnityEngine.Touch { position = p, phase = TouchPhase.Ended });
        EngineHost.RunFrame();
        EngineHost.SetTouches();
        EngineHost.RunFrame();
    }

    [Fact]
    public void GateOpensParentPanelAndUnlocksALockedButton()
    {
        var ctl = Menu();
        ctl.OpenAndClosePatriarchCintrol(true);
        EngineHost.RunFrame();
        var gate = UIPatriarchControl.instance;
        int[] shown = Shown(gate);
        // The gate asks for three distinct numbers; pressing them in the shown order opens the
        // parent centre and closes the gate.
        Assert.Equal(3, shown.Distinct().Count());
        Pick(gate, shown);
        Assert.True(On(ctl, "ParentCenter") && !On(ctl, "UIPatriarchControl"));

        var lk = Gate(ctl.transform, "Lock");
        var go = Inactive("Level", ctl.transform);
        go.transform.position = new Vector3(100, 100, 0);
        // A button of type 1 with a parental lock shows the lock gate on touch instead of
        // clicking.
        var btn = Add<Utils.Button>(go, "type", 1, "area", go.AddComponent<BoxCollider2D>(), "parentalLock", lk);
        int clicks = 0;
        btn.onClickedEvent += () => clicks++;
        go.SetActive(true);
        Touch(new Vector2(100, 100));
        Assert.True(lk.gameObject.activeSelf);
        // After return closes the gate, touching again clicks nothing until the lock's numbers are
        // picked, which clicks once and closes it.
        lk.BtnReturnOnClick();
        Touch(new Vector2(100, 100));
        Assert.Equal(0, clicks);
        Pick(lk, Shown(lk));
        Assert.Equal(1, clicks);
        Assert.False(lk.gameObject.activeSelf);
        ctl.OpenAndClosePatriarchCintrol(true);
        // Solving the menu's own gate does not fire the locked button.
        Pick(gate, Shown(gate));
        Assert.Equal(1, clicks);

        // two taps before one answer are one click
        Touch(new Vector2(100, 100));
        Touch(new Vector2(100, 100));
        Pick(lk, Shown(lk));
        Assert.Equal(2, clicks);
    }

    [Fact]
    public void GateTakesAnyOrderAndResetsOnAWrongPick()
    {
        var ctl = Menu();
        ctl.OpenAndClosePatriarchCintrol(true);
        EngineHost.RunFrame();
        var gate = UIPatriarchControl.instance;
        int[] s = Shown(gate);
        // The middle pick is the first number from 1 to 9 that is not shown, so the sequence fails
        // on its second press.
        Pick(gate, s[2], Enumerable.Range(1, 9).First(n => !s.Contains(n)), s[0]);
        // A wrong pick resets every button to its off look and keeps the gate open, with the
        // parent centre still closed.
        Assert.True(gate.BtnAllNum.All(b => On(b, "off") && !On(b, "on")) && On(ctl, "UIPatriarchControl") && !On(ctl, "ParentCenter"));
        // The right three in another order, s[2], s[0], s[1], still open the parent centre.
        Pick(gate, s[2], s[0], s[1]);
        Assert.True(On(ctl, "ParentCenter") && !On(ctl, "UIPatriarchControl"));
    }

    /// <summary>The pay scene: Deblocking with its pay UI, gate, reminder and each product's button, lock and light.</summary>
    static Deblocking Pay()
    {
        var root = Inactive("PayScene");
        var d = Go(root.transform, "Paying");
        var objs = new GameObject[3][];
        for (int k = 0; k < 3; k++)
        {
            // For each product, k 0, 1 and 2 make the objects used as BtnClick, btnLocks and
            // btnSkipLocks, named by product then k.
            objs[k] = PayingKind.allProducts.Select(p => Go(d.transform, p + "/" + k)).ToArray();
        }
        var deb = Add<Deblocking>(d, "BtnClick", objs[0], "btnLocks", objs[1], "btnSkipLocks", objs[2]);
        Closed(d.transform, "UIPay/Pay/BtnNoClick");
        Closed(d.transform, "EvaluteUS");
        Gate(d.transform, "UIPay/Pay/UIPatriarchControl");
        var rem = Closed(d.transform, "UIPay/Pay/PayReminder");
        // The reminder holds its own five product buttons, checked for sold state alongside the
        // menu's.
        foreach (var b in Shop) Go(rem.transform, "BtnPayFull/Animals/" + b).AddComponent<UnityEngine.UI.Button>();
        root.SetActive(true);
        EngineHost.RunFrame();
        return deb;
    }

    /// <summary>
    /// A product counts as sold when its UI button is not interactable.
    /// </summary>
    static bool Sold(Component c, string path) => !c.transform.Find(path).GetComponent<UnityEngine.UI.Button>().interactable;

    [Fact]
    public void PayWallStaysLockedUntilAPurchaseIsReported()
    {
        var ctl = Menu();
        var deb = Pay();
        deb.OpenAndClosePatriarchCintrol(true);
        EngineHost.RunFrame();
        var gate = UIPatriarchControl.instance;
        Pick(gate, Shown(gate));
        // Passing the gate opens the reminder and BtnNoClick.
        Assert.True(On(deb, "UIPay/Pay/PayReminder") && On(deb, "UIPay/Pay/BtnNoClick"));
        deb.Paying("bees");
        deb.OutOrderForm("bees");
        ctl.PayingSend("all");
        ctl.OutOrderForm("all");
        // These four calls are expected in the engine log in this order.
        Assert.Equal(new[] { "AndroidCall pay bees", "AndroidCall TransmitBuyId bees", "AndroidCall pay all", "AndroidCall TransmitBuyId all" }, EngineHost.Log);
        Seconds(1);
        // A second later nothing is unlocked: every product keeps both lock objects and no shop
        // button is sold.
        for (int i = 0; i < 5; i++)
        {
            Assert.True(!deb.BtnClick[i].activeSelf && deb.btnLocks[i].activeSelf && deb.btnSkipLocks[i].activeSelf);
            Assert.False(Sold(ctl, "Shop/Animals/" + Shop[i]) || Sold(deb, "UIPay/Pay/PayReminder/BtnPayFull/Animals/" + Shop[i]));
        }

        PayingControl.instance.PayingGet("bees");
        for (int i = 0; i < 5; i++)
        {
            // Bees is index 1, so only that product opens and is marked sold in both scenes.
            Assert.Equal(i == 1, deb.BtnClick[i].activeSelf && !deb.btnLocks[i].activeSelf && !deb.btnSkipLocks[i].activeSelf);
            Assert.Equal(i == 1, Sold(ctl, "Shop/Animals/" + Shop[i]));
            Assert.Equal(i == 1, Sold(deb, "UIPay/Pay/PayReminder/BtnPayFull/Animals/" + Shop[i]));
        }
        PayingControl.instance.PayingGet("all");
        // All opens every product, and BtnFull is sold too.
        Assert.True(deb.BtnClick.All(g => g.activeSelf) && !deb.btnLocks.Concat(deb.btnSkipLocks).Any(g => g.activeSelf));
        Assert.True(Shop.Append("BtnFull").All(b => Sold(ctl, "Shop/Animals/" + b)));

        deb.OpenAndColsePayReminder(false);
        ctl.transform.parent.gameObject.SetActive(false);
        // ReturnMain with the menu UI hidden destroys the pay scene and brings the menu back with
        // taps allowed again.
        deb.ReturnMain(true);
        EngineHost.RunFrame();
        Assert.True(ctl.isActiveAndEnabled && Tap.canClick && !deb);
    }

    [Fact]
    public void StartLocksEveryProductButTheBoughtOne()
    {
        // A stored birds value of 1 opens index 2 on start, and no other product.
        PlayerPrefs.SetInt("birds", 1);
        var ctl = Menu();
        var deb = Pay();
        for (int i = 0; i < 5; i++)
        {
            Assert.Equal(i == 2, deb.BtnClick[i].activeSelf);
            Assert.Equal(i != 2, deb.btnLocks[i].activeSelf && deb.btnSkipLocks[i].activeSelf);
            Assert.Equal(i == 2, Sold(ctl, "Shop/Animals/" + Shop[i]));
        }
    }

    static XYManager Launch()
    {
        var go = Inactive("XY");
        // XY_Parent is the manager's own transform; the test finds the loaded panel among its
        // children.
        var m = Add<XYManager>(go, "XY_Parent", go.transform);
        go.SetActive(true);
        EngineHost.RunFrame();
        return m;
    }

    [Fact]
    public void AgreementShowsOnFirstLaunchOnly()
    {
        var prefab = Inactive("Panel_XY");
        var b = new[] { "BtnYH", "BtnYS", "YH", "YS" }.Select(n => Go(prefab.transform, n)).ToArray();
        b[0].SetActive(false);
        b[3].SetActive(false);
        Add<XYPanel>(prefab, "btn_YH", b[0].AddComponent<UnityEngine.UI.Button>(), "btn_YS", b[1].AddComponent<UnityEngine.UI.Button>(), "obj_YH", b[2], "obj_YS", b[3]);
        // Registered at the resource path XY/Panel_XY for the manager to load on launch.
        EngineHost.RegisterResource("XY/Panel_XY", prefab);

        var panel = Launch().GetComponentInChildren<XYPanel>();
        panel.btn_YS.onClick.Invoke();
        // The YS button shows the YS object, hides the YH object and swaps which of the two
        // buttons is visible; YH does the reverse.
        Assert.True(panel.obj_YS.activeSelf && !panel.obj_YH.activeSelf && panel.btn_YH.gameObject.activeSelf && !panel.btn_YS.gameObject.activeSelf);
        panel.btn_YH.onClick.Invoke();
        Assert.True(panel.obj_YH.activeSelf && !panel.obj_YS.activeSelf);
        panel.OnOkBtnClick();
        EngineHost.RunFrame();
        // OK destroys the panel and stores FCM as "OK", after which a new launch shows no panel.
        Assert.True(!panel && PlayerPrefs.GetString("FCM") == "OK");
        Assert.Null(Launch().GetComponentInChildren<XYPanel>());

        var ctl = Menu();
        var xy = ctl.GetComponentInChildren<XY_UI>(true);
        for (int t = 0; t < 3; t++)
        {
            ctl.OpenXieYiUI(t);
            // OpenXieYiUI 0 shows the panel with neither text, 1 the yh text and 2 the ys text;
            // closing hides all three.
            Assert.True(xy.gameObject.activeSelf && xy.XY_yh.activeSelf == (t == 1) && xy.XY_ys.activeSelf == (t == 2));
            xy.CloseThisScenes();
            Assert.False(xy.gameObject.activeSelf || xy.XY_yh.activeSelf || xy.XY_ys.activeSelf);
        }
    }

    [Fact]
    public void SoundSettingsMuteAndRestoreMusicAndEffects()
    {
        PlayerPrefs.SetInt("MusicVolume", 1);
        PlayerPrefs.SetInt("SFXVolume", 1);
        var mixer = Mixer();
        var off = Sprite.Create(null, new Rect(), Vector2.zero);
        var on = Sprite.Create(null, new Rect(), Vector2.zero);
        var menu = Inactive("Settings");
        Add<SoundStartSetup>(menu, "audioMixer", mixer);
        var music = Add<SoundSettings>(menu, "image", menu.AddComponent<Image>(), "hasOffSprite", true, "settingOff", off, "settingOn", on, "music", true, "audioMixer", mixer);
        var cross = Go(menu.transform, "Cross");
        cross.SetActive(false);
        var sfx = Add<SoundSettings>(menu, "image", cross.AddComponent<Image>(), "cross", cross, "colorIfOff", Color.green, "audioMixer", mixer);
        Add<MusicMuzzler>(menu);
        menu.SetActive(true);
        EngineHost.RunFrame();
        Image mi = menu.GetComponent<Image>(), si = cross.GetComponent<Image>();
        // A stored 1 reads as off here: both groups start at -80 dB, music shows its off sprite
        // and effects show the cross in green.
        Assert.Equal((-80f, -80f), (Db(mixer, "MusicGroup"), Db(mixer, "SFXGroup")));
        Assert.True(mi.sprite == off && cross.activeSelf && si.color == Color.green);

        music.ChangeSetting();
        sfx.ChangeSetting();
        // Toggling both stores 0 and raises both groups to 0 dB, with the on sprite and a hidden
        // white cross.
        Assert.Equal((0, 0, 0f, 0f), (PlayerPrefs.GetInt("MusicVolume", 1), PlayerPrefs.GetInt("SFXVolume", 1), Db(mixer, "MusicGroup"), Db(mixer, "SFXGroup")));
        Assert.True(mi.sprite == on && !cross.activeSelf && si.color == Color.white);

        // Muzzle lowers music to -20 dB and Reset brings it back to 0 while effects are on.
        GlobalEvents.Invoke(new MuzzleBackgroundMusicEvent("Muzzle"));
        Assert.Equal(-20f, Db(mixer, "MusicGroup"));
        GlobalEvents.Invoke(new MuzzleBackgroundMusicEvent("Reset"));
        Assert.Equal(0f, Db(mixer, "MusicGroup"));

        var fade = menu.AddComponent<AudioFade>();
        int done = 0;
        fade.onFadeCompleteEvent += () => done++;
        fade.StartFade(-80, 2, true);
        Seconds(0.25f);
        // A quarter second in, music lies strictly between the two ends of the fade.
        Assert.InRange(Db(mixer, "MusicGroup"), -79f, -1f);
        Seconds(1);
        // 1.25 s in, music has reached -80 dB, effects stay at 0 dB and the completion event has
        // fired once.
        Assert.Equal((-80f, 0f, 1), (Db(mixer, "MusicGroup"), Db(mixer, "SFXGroup"), done));
        int errors = 0;
        Application.logMessageReceived += (m, s, t) => errors += t == LogType.Exception ? 1 : 0;
        // Fading again to the value already reached must log no exception.
        fade.StartFade(-80, 2, true);
        Seconds(1);
        Assert.Equal(0, errors);

        music.ChangeSetting();
        sfx.ChangeSetting();
        Assert.Equal((1, 1, -80f, -80f), (PlayerPrefs.GetInt("MusicVolume"), PlayerPrefs.GetInt("SFXVolume"), Db(mixer, "MusicGroup"), Db(mixer, "SFXGroup")));
        Assert.True(mi.sprite == off && cross.activeSelf && si.color == Color.green);

        // ClearPlayerPrefs removes both saved settings within one frame.
        menu.AddComponent<ClearPlayerPrefs>();
        EngineHost.RunFrame();
        Assert.False(PlayerPrefs.HasKey("MusicVolume") || PlayerPrefs.HasKey("SFXVolume"));
    }

    [Fact]
    public void MuzzleIsIgnoredWhileEffectsAreMuted()
    {
        var mixer = Mixer();
        PlayerPrefs.SetInt("SFXVolume", 1);
        var muzzler = Inactive("Muzzler");
        Add<MusicMuzzler>(muzzler);
        muzzler.SetActive(true);
        // With effects muted by the stored 1, a Muzzle event leaves music at 0 dB.
        GlobalEvents.Invoke(new MuzzleBackgroundMusicEvent("Muzzle"));
        Assert.Equal(0f, Db(mixer, "MusicGroup"));
    }
}
