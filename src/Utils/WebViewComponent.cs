using UnityEngine;

namespace Utils
{
    /// <summary>
    /// Opens url in the device's web view and tells GlobalEvents when a page opens or closes.
    /// </summary>
    public class WebViewComponent : MonoBehaviour
    {
        public string url;

        public void ShowPage()
        {
            Application.OpenURL(url);
            GlobalEvents.Invoke(new WebViewEvent("Open"));
        }

        public void HidePage()
        {
            GlobalEvents.Invoke(new WebViewEvent("Closed"));
        }
    }
}
