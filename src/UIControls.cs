/*
 * Drives the main menu: the exit prompt on the back key, the parent center, shop, about and audio
 * panels, the parental gate, the agreement panel and the AR scene. Awake caches the volume slider
 * and the two audio toggle buttons and publishes the instance; Start restores the saved volume
 * into the slider and icons, then asks PayingControl to disable bought shop buttons. Every volume
 * change goes through VolumeSetWay, which pushes the value to DontDestroy and saves it.
 */
using UnityEngine;
using UnityEngine.UI;  

public class UIControls : MonoBehaviour 
{
    public GameObject exitMenu;

    public static UIControls instance;

    Transform BtnAudioYes, BtnAudioNo;
    Slider audioSlider;

    void Awake()
    {
        instance = this;

        // These paths must exist under this object or Awake throws; every audio method below uses
        // the cached results.
        audioSlider = transform.Find("Audio/Yinliang/Slider").GetComponent<Slider>();
        BtnAudioYes = transform.Find("Audio/yinyue/BtnAudioYes");
        BtnAudioNo = transform.Find("Audio/yinyue/BtnAudioNo");
    }

    // Use this for initialization
    void Start()
    {
        // Audio state comes first, then the paying checks, which need PayingControl.instance to be
        // set by its own Awake.
        AudioStart();

        //判断付费
        PayingControl.instance.JudgeUIPaying();
        PayingControl.instance.JudgeMainPaying();
    }

    // Update is called once per frame
    void Update()
    {
       
        //Android手机上按下返回键
        if(Input.GetKeyUp(KeyCode.Escape))
        {
            // Escape is also the Android back key; the menu is only shown here, never hidden.
            exitMenu.SetActive(true);
        }
    }

    //家长控制开启关闭
    public void OpenAndClosePatriarchCintrol(bool open)
    {
        if (UIPatriarchControl.instance)
            UIPatriarchControl.instance.Recover();
        // Value 1 makes a correct gate answer open ParentCenter; closing leaves the stored value
        // unchanged.
        if(open)
            PlayerPrefs.SetInt("PatriarchControl", 1);
        transform.Find("UIPatriarchControl").gameObject.SetActive(open);
    }

    public void OpenAndCloseBtnPlay(bool open) {
        // BtnPlay is a sibling under the parent, not a child of this object.
        transform.parent.Find("BtnPlay").gameObject.SetActive(open);
    }

    //声音初始化
    public void AudioStart()
    {
        // Default 1 means full volume on first launch; a saved 0 shows the muted icons, any other
        // value the sound-on icons.
        audioSlider.value = PlayerPrefs.GetFloat("yyaudio", 1);
        if (audioSlider.value == 0)
        {
            BtnAudioYes.Find("ImgYes").gameObject.SetActive(false);
            BtnAudioYes.Find("ImgNo").gameObject.SetActive(true);

            BtnAudioNo.Find("ImgYes").gameObject.SetActive(true);
            BtnAudioNo.Find("ImgNo").gameObject.SetActive(false);
        }
        else
        {
            BtnAudioYes.Find("ImgYes").gameObject.SetActive(true);
            BtnAudioYes.Find("ImgNo").gameObject.SetActive(false);

            BtnAudioNo.Find("ImgYes").gameObject.SetActive(false);
            BtnAudioNo.Find("ImgNo").gameObject.SetActive(true);
        }
    }

    //调节声音大小
    public void VolumeSetWay(float num)
    {
        Debug.Log("VolumeSetWay");
        // DontDestroy.instance must exist; the value is applied globally and saved so AudioStart
        // restores it next launch.
        DontDestroy.instance.listenerMul = num;
        DontDestroy.instance.ChangeListener();
        PlayerPrefs.SetFloat("yyaudio", num);
    }

    //拖动音量调节
    public void AudioValueChange()
    {
        // Icons switch only while the pointer is held, that is during a drag, yet every call still
        // reaches VolumeSetWay below; dragging to 0, for example, shows the muted icons and sets
        // volume 0.
        if(Input.GetMouseButton(0))
        {
            if (audioSlider.value == 0)
            {
                BtnAudioYes.Find("ImgYes").gameObject.SetActive(false);
                BtnAudioYes.Find("ImgNo").gameObject.SetActive(true);

                BtnAudioNo.Find("ImgYes").gameObject.SetActive(true);
                BtnAudioNo.Find("ImgNo").gameObject.SetActive(false);
            }
            else
            {
                BtnAudioYes.Find("ImgYes").gameObject.SetActive(true);
                BtnAudioYes.Find("ImgNo").gameObject.SetActive(false);

                BtnAudioNo.Find("ImgYes").gameObject.SetActive(false);
                BtnAudioNo.Find("ImgNo").gameObject.SetActive(true);
            }
        }
        VolumeSetWay(audioSlider.value);
    }

    //声音开关面板按钮
    public void BtnAudioOnClick(bool open)
    {
        // Each button sets icons and slider to an extreme, 1 or 0, so a partly lowered volume is
        // replaced.
        if (open)
        {
            BtnAudioYes.Find("ImgYes").gameObject.SetActive(true);
            BtnAudioYes.Find("ImgNo").gameObject.SetActive(false);

            BtnAudioNo.Find("ImgYes").gameObject.SetActive(false);
            BtnAudioNo.Find("ImgNo").gameObject.SetActive(true);

            VolumeSetWay(1);
            audioSlider.value = 1;
        }
        else
        {
            BtnAudioYes.Find("ImgYes").gameObject.SetActive(false);
            BtnAudioYes.Find("ImgNo").gameObject.SetActive(true);

            BtnAudioNo.Find("ImgYes").gameObject.SetActive(true);
            BtnAudioNo.Find("ImgNo").gameObject.SetActive(false);

            VolumeSetWay(0);
            audioSlider.value = 0;

        }
    }

    //开启关闭parent面板
    public void OpenAndCloseParent(bool open)
    {
        transform.Find("ParentCenter").gameObject.SetActive(open);
    }

    //开启关闭购买界面
    public void OpenAndCloseShop(bool open)
    {
        transform.Find("Shop").gameObject.SetActive(open);
    }

    //开启关闭关系面板
    public void OpenAndCloseRelation(bool open)
    {
        transform.Find("AboutUS").gameObject.SetActive(open);
    }

    //开启关闭声音面板
    public void OpenAndCloseAudio(bool open)
    {
        // The parent center is closed whether the audio panel opens or closes.
        OpenAndCloseParent(false);
        transform.Find("Audio").gameObject.SetActive(open);

    }

    //开启关闭退出仪表
    public void OpenAndCloseExit(bool open)
    {
        // Taps are blocked while the exit prompt is shown.
        Utils.Tap.canClick = !open;
        transform.Find("Exit").gameObject.SetActive(open);
    }

    /// <summary>
    /// 消息发送者
    /// </summary>
    /// <param name="kind"></param>
    public void PayingSend(string kind)
    {
        Debug.Log("购买" + kind);
        //发送信息调起行为
        /****-----------华为支付集成--------***/
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        // Works only on the Android player; it sends the key and does not wait for a purchase
        // result.
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

        //--购买函数对应处理
        jo.Call("pay", kind);
    }

    /// <summary>
    /// 订单传输
    /// </summary>
    /// <param name="kind"></param>
    public void OutOrderForm(string kind)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

        //--传输函数对应处理
        jo.Call("TransmitBuyId", kind);
    }

    //退出游戏
    public void AppExit()
    {
        Debug.Log("退出游戏");
        //退出APP
        Application.Quit();
    }

    //唤醒协议UI
    public void OpenXieYiUI(int typeInt)
    {
        // typeInt is set before activation because XY_UI reads it in OnEnable; if the panel is
        // already active, the new type shows only after it is enabled again.
        transform.Find("PanelXieYi").GetComponent<XY_UI>().typeInt = typeInt;
        transform.Find("PanelXieYi").gameObject.SetActive(true);
    }

    public void OpenAR() {
        GameObject ARCanvas = Instantiate((GameObject)Resources.Load("ARScenes"));
        // The first call finds the object named UI and keeps it on ARControl.instance, so later
        // calls hide that same object.
        if(ARControl.instance.UIObj == null) {
            ARControl.instance.UIObj = GameObject.Find("UI");
        }
        ARControl.instance.UIObj.SetActive(false);
    }
}
