/*
 * A button that, on click, points a web view at the configured URL and shows it; releasing Escape
 * hides the page again while this object is active.
 */
using UnityEngine;
using Utils;

namespace Utils
{
    public class WebViewButton : Button
    {
        [SerializeField]
        private WebViewComponent webview;

        [SerializeField]
        private string url;

        protected override void OnClick()
        {
            base.OnClick();

            webview.url = url;
            webview.ShowPage();
        }

        void LateUpdate() {
            if (Input.GetKeyUp(KeyCode.Escape)) {
                webview.HidePage();
            }
        }
    }
}
