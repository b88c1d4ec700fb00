namespace Utils
{
    /// <summary>
    /// Sent through GlobalEvents when a web page opens (Key "Open") or closes (Key "Closed").
    /// </summary>
    public class WebViewEvent : IEvent
    {
        public WebViewEvent(string key)
        {
            Key = key;
        }

        public string Key
        {
            get; private set;
        }
    }
}
