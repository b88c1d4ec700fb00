/*
 * Records a confirmed purchase and disables the buy buttons of products already owned, in the shop
 * under UIControls and in the pay reminder under Deblocking. PayingGet saves the flag, refreshes
 * Deblocking's lock visuals and then reruns both checks; each check returns early when its screen
 * is absent, so either can be called from any scene.
 */
using UnityEngine;
using UnityEngine.UI;

//付费结果处理与按钮状态判断
public class PayingControl : MonoBehaviour
{
    public static PayingControl instance;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    //购买成功回调
    public void PayingGet(string name)
    {
        Debug.Log("购买成功" + name);
        // A value of 1 is what every lock and button check reads as bought; a name of all unlocks
        // everything.
        PlayerPrefs.SetInt(name, 1);
        if (Deblocking.instance)
        {
            Deblocking.instance.LockAllProduct();
        }
        JudgeUIPaying();
        JudgeMainPaying();
    }

    //商店界面已购买按钮不可点击
    public void JudgeUIPaying()
    {
        if (!UIControls.instance)
            return;

        Transform root = UIControls.instance.transform;
        string animals = "Shop/Animals/";

        // Once all is bought, every product button and BtnFull are disabled together.
        if (PlayerPrefs.GetInt("all", 0) == 0)
        {
            DisableIfBought(root, "bees", animals + "BtnBees");
            DisableIfBought(root, "beaver", animals + "BtnBeaver");
            DisableIfBought(root, "frogs", animals + "BtnForgs");
            DisableIfBought(root, "multiplayer", animals + "BtnDouble");
            DisableIfBought(root, "birds", animals + "BtbBirds");
        }
        else
        {
            DisableButton(root, animals + "BtnBees");
            DisableButton(root, animals + "BtnBeaver");
            DisableButton(root, animals + "BtnForgs");
            DisableButton(root, animals + "BtnDouble");
            DisableButton(root, animals + "BtbBirds");
            DisableButton(root, animals + "BtnFull");
        }
    }

    //付费提醒界面已购买按钮不可点击
    public void JudgeMainPaying()
    {
        // With all bought, the reminder buttons are left untouched.
        if (!Deblocking.instance || PlayerPrefs.GetInt("all", 0) != 0)
            return;

        Transform root = Deblocking.instance.transform;
        string animals = "UIPay/Pay/PayReminder/BtnPayFull/Animals/";

        DisableIfBought(root, "bees", animals + "BtnBees");
        DisableIfBought(root, "beaver", animals + "BtnBeaver");
        DisableIfBought(root, "frogs", animals + "BtnForgs");
        DisableIfBought(root, "multiplayer", animals + "BtnDouble");
        DisableIfBought(root, "birds", animals + "BtbBirds");
    }

    void DisableIfBought(Transform root, string product, string path)
    {
        if (PlayerPrefs.GetInt(product, 0) == 1)
        {
            DisableButton(root, path);
        }
    }

    void DisableButton(Transform root, string path)
    {
        // The path must exist and carry a Button, or this throws; nothing here sets a button back
        // to interactable.
        root.Find(path).GetComponent<Button>().interactable = false;
    }
}
