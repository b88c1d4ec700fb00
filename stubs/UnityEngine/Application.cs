// Stand-in for Unity's UnityEngine.Application, SystemLanguage and LogType.
namespace UnityEngine
{
    public enum LogType { Error, Warning, Log, Exception }

    public enum SystemLanguage
    {
        Chinese, ChineseSimplified, Dutch, English, French, German, Spanish
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;
        public static int targetFrameRate { get; set; } = -1;
        public static SystemLanguage systemLanguage => EngineHost.SystemLanguage;

        /// <summary>
        /// Both only add a line to EngineHost.Log, where Unity would quit the player or open the
        /// URL.
        /// </summary>
        public static void Quit() => EngineHost.Log.Add("Quit");
        public static void OpenURL(string url) => EngineHost.Log.Add("OpenURL " + url);

        internal static void Raise(string condition, string stackTrace, LogType type) => logMessageReceived?.Invoke(condition, stackTrace, type);

        internal static void Reset()
        {
            logMessageReceived = null;
            targetFrameRate = -1;
        }
    }
}
