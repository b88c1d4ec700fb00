/*
 * Sets the lock, skip-lock and click objects of each product from saved purchase flags, opens and
 * closes the overlays of the pay screen, and forwards pay, order and rating calls to the Android
 * activity. Awake publishes the instance for PayingControl and UIPatriarchControl; Start sets the
 * lock visuals, then has PayingControl disable bought buttons. Overlays show BtnNoClick with their
 * panel and block Utils.Tap while open; OnDestroy unblocks it. PayingKind keys double as
 * PlayerPrefs keys, where 1 means bought.
 */
using UnityEngine;
using UnityEngine.UI;

//对付费物体的相关操作
public class Deblocking : MonoBehaviour
{
    //User物体响应按钮
    public GameObject[] BtnClick;

    //灯光物体显隐
    public GameObject[] btnLocks;

    //灯光物体显隐（全部解锁时）
    public GameObject[] btnSkipLocks;

    //单例
    public static Deblocking instance;


    private void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    private void Start()
    {
        //初始化所有按键显示状态
        LockAllProduct();

        //判断付费
        PayingControl.instance.JudgeUIPaying();
        PayingControl.instance.JudgeMainPaying();
    }

    // Update is called once per frame
    private void Update()
    {
    }

    //家长控制开启关闭
    public void OpenAndClosePatriarchCintrol(bool open)
    {
        // Taps are blocked while the gate is shown, and Recover first clears any digits already
        // pressed on it.
        Utils.Tap.canClick = !open;

        if (UIPatriarchControl.instance)
            UIPatriarchControl.instance.Recover();

        // Value 2 makes a correct gate answer open the pay reminder; closing leaves the stored
        // value as it was.
        if(open)
            PlayerPrefs.SetInt("PatriarchControl", 2);

        transform.Find("UIPay/Pay/BtnNoClick").gameObject.SetActive(open);
        transform.Find("UIPay/Pay/UIPatriarchControl").gameObject.SetActive(open);

    }

    //付费值班提醒开启关闭
    public void OpenAndColsePayReminder(bool open)
    {
        Utils.Tap.canClick = !open;
        transform.Find("UIPay/Pay/BtnNoClick").gameObject.SetActive(open);
        transform.Find("UIPay/Pay/PayReminder").gameObject.SetActive(open);
        
    }

    //解锁bto按键响应
    public void BtnDeblockingOnClick(bool open)
    {
        Debug.Log("点击付费按钮");
        // The open argument is ignored; a click always closes the reminder.
        OpenAndColsePayReminder(false);
    }

    //解锁所有物体函数锁锁操作
    public void LockAllProduct()
    {
        // A saved 1 under all unlocks every product at once, whatever the per-product flags say.
        if (PlayerPrefs.GetInt("all", 0) == 1)
        {
            for (int i = 0; i < btnSkipLocks.Length; i++)
            {
                btnSkipLocks[i].SetActive(false);
            }

            for (int i = 0; i < btnLocks.Length; i++)
            {
                btnLocks[i].SetActive(false);
            }

            for (int i = 0; i < BtnClick.Length; i++)
            {
                BtnClick[i].SetActive(true);
            }
        }
        else
        {
            foreach (var evt in PayingKind.allProducts)
            {
                LockProduct(evt);
            }
        }
    }

    //当前用户解锁类型函数
    public void LockProduct(string proName)
    {
        // The index of proName in allProducts also picks the entry in BtnClick, btnLocks and
        // btnSkipLocks, so those arrays must follow that order; birds, for example, is index 2. An
        // unknown name changes nothing.
        for (int i = 0; i < PayingKind.allProducts.Length; i++)
        {
            if (proName.Equals(PayingKind.allProducts[i]))
            {
                if (PlayerPrefs.GetInt(proName, 0) == 1)
                {
                    BtnClick[i].SetActive(true);
                    btnLocks[i].SetActive(false);
                    btnSkipLocks[i].SetActive(false);
                }
                else
                {
                    BtnClick[i].SetActive(false);
                    btnLocks[i].SetActive(true);
                    btnSkipLocks[i].SetActive(true);
                }
            }
        }
    }

    //开启关闭评价面板
    public void OpenAndCloseEvaluate(bool open)
    {
        transform.Find("UIPay/Pay/BtnNoClick").gameObject.SetActive(open);
        transform.Find("EvaluteUS").gameObject.SetActive(open);
    }


    //开启关闭购买界面
    public void ReturnMain(bool open)
    {
        // Brings back the persistent UI and destroys this object's parent, which removes the pay
        // screen and runs OnDestroy here.
        DontDestroy.instance.ui.SetActive(open);
        Destroy(transform.parent.gameObject);
    }

    //评价我们按钮响应
    public void BtnEvaluateOnClick()
    {
        Debug.Log("评价我们按钮响应");
        //通知响应安卓方法
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        // Needs the Android player; the call goes to the current activity and returns nothing to
        // Unity.
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

        //--函数对应处理
        jo.Call("hutui", "com.obnorio.music.huawei");
    }

    /// <summary>
    /// 消息发送者
    /// </summary>
    /// <param name="kind"></param>
    public void Paying(string kind)
    {
        Debug.Log("购买" + kind);
        //发送信息调起行为
        /****-----------华为支付集成--------***/
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        // Only sends the product key; nothing here waits for the purchase result.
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

    private void OnDestroy()
    {
        // Unblocks taps that an open overlay may have left blocked.
        Utils.Tap.canClick = true;
    }
}

/// <summary>
/// 存储付费的五种分类
/// </summary>
public class PayingKind
{
    public static string all = "all";
    public static string beaver = "beaver";
    public static string bees = "bees";
    public static string frogs = "frogs";
    public static string birds = "birds";
    public static string multiplayer = "multiplayer";

    /// <summary>
    /// This order, not the field order, sets the index order of Deblocking's three object arrays;
    /// all is kept out and handled apart.
    /// </summary>
    public static string[] allProducts = new string[]
        {beaver, bees, birds, frogs, multiplayer};
}
