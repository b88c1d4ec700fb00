/*
 * Shows the agreement panel at start until Readed has saved OK under the FCM key; a missing key
 * reads as empty, so a first launch shows it.
 */
using UnityEngine;

//首次启动时显示协议面板
public class XYManager : MonoBehaviour
{
    public static XYManager myInstance;

    //协议面板的父物体
    public Transform XY_Parent;

    private void Awake()
    {
        myInstance = this;
    }

    private void Start()
    {
        if (PlayerPrefs.GetString("FCM") != "OK")
        {
            ShowXieYi();
        }
    }

    //生成协议面板
    private void ShowXieYi()
    {
        Instantiate(Resources.Load<GameObject>("XY/Panel_XY"), XY_Parent);
    }

    //记录协议已读
    public void Readed()
    {
        PlayerPrefs.SetString("FCM", "OK");
    }

    private void Update()
    {
    }
}
