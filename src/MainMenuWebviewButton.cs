/*
 * While this menu object is enabled, a set of other objects stays hidden. HideWebview or an Escape
 * key release hides the web view and shows those objects again.
 */
using UnityEngine;
using Utils;

public class MainMenuWebviewButton : MonoBehaviour {

    [SerializeField]
    private WebViewComponent webview;

    [SerializeField]
    GameObject[] objectsToDissable = null;
    private void OnEnable() {
        for (int i = 0; i < objectsToDissable.Length; i++) {
            objectsToDissable[i].SetActive(false);
        }
    }
    public void HideWebview() {
        BackToMenuView();
    }

    /// <summary>
    /// Escape is checked every frame while enabled, whether or not a page is showing.
    /// </summary>
    void LateUpdate() {
        if (Input.GetKeyUp(KeyCode.Escape)) {
            BackToMenuView();
        }
    }
    void BackToMenuView() {
        webview.HidePage();

        for (int i = 0; i < objectsToDissable.Length; i++)
        {
            objectsToDissable[i].SetActive(true);
        }
    }
}
