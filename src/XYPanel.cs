/*
 * Switches the agreement panel between its two views and removes it once confirmed.
 */
using UnityEngine;
using UnityEngine.UI;

//协议面板，切换用户协议与隐私协议
public class XYPanel : MonoBehaviour
{
    public Button btn_YH;
    public Button btn_YS;

    public GameObject obj_YH;
    public GameObject obj_YS;

    private void Start()
    {
        // Both buttons share one handler that flips all four objects, so one button and one view
        // of each pair must start active.
        btn_YH.onClick.AddListener(OnChangeBtnClick);
        btn_YS.onClick.AddListener(OnChangeBtnClick);
    }

    //切换显示
    public void OnChangeBtnClick()
    {
        btn_YH.gameObject.SetActive(!btn_YH.gameObject.activeSelf);
        btn_YS.gameObject.SetActive(!btn_YS.gameObject.activeSelf);
        obj_YH.gameObject.SetActive(!obj_YH.gameObject.activeSelf);
        obj_YS.gameObject.SetActive(!obj_YS.gameObject.activeSelf);
    }

    //确认已读并关闭
    public void OnOkBtnClick()
    {
        // The read flag is saved through XYManager before the panel is destroyed.
        XYManager.myInstance.Readed();
        Destroy(gameObject);
    }
}
