/*
 * Shows one of two agreement views when enabled, chosen by typeInt, and hides both along with
 * itself on close.
 */
using UnityEngine;
using UnityEngine.UI;

public class XY_UI : MonoBehaviour {

    //协议LD类型
    public int typeInt;
    public GameObject XY_yh;
    public GameObject XY_ys;

    private void OnEnable()
    {
        // 0, or any value besides 1 and 2, shows neither view.
        if (typeInt == 0)
        {
            return;
        }
        if (typeInt == 1)
        {
            XY_yh.gameObject.SetActive(true);
        }
        else if (typeInt == 2)
        {
            XY_ys.gameObject.SetActive(true);
        }
        
    }

    public void CloseThisScenes()
    {
        // Both are hidden so the next OnEnable starts with neither shown.
        XY_ys.gameObject.SetActive(false);
        XY_yh.gameObject.SetActive(false);
        gameObject.SetActive(false);

    }

}
