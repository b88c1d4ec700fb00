// Stand-in for Unity's device side: AndroidJavaClass/AndroidJavaObject (calls are recorded, nothing answers), Handheld movies and WWW.EscapeURL.
using System.Net;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        internal AndroidJavaObject()
        {
        }

        /// <summary>Records "AndroidCall method args" in EngineHost.Log.</summary>
        public void Call(string methodName, params object[] args)
        {
            EngineHost.Log.Add("AndroidCall " + methodName + " " + string.Join(" ", args));
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }

        /// <summary>Any static object field (e.g. currentActivity) gives a Java object.</summary>
        public T GetStatic<T>(string fieldName)
        {
            object o = typeof(T) == typeof(AndroidJavaObject) ? new AndroidJavaObject() : null;
            return o is T t ? t : default(T);
        }
    }

    public enum FullScreenMovieControlMode
    {
        Hidden
    }

    public enum FullScreenMovieScalingMode
    {
        AspectFill
    }

    public static class Handheld
    {
        /// <summary>Records "PlayFullScreenMovie path" in EngineHost.Log.</summary>
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
        {
            EngineHost.Log.Add("PlayFullScreenMovie " + path);
            return true;
        }
    }

    public class WWW
    {
        /// <summary>Form-URL encoding: spaces become '+'.</summary>
        public static string EscapeURL(string s)
        {
            return WebUtility.UrlEncode(s);
        }
    }
}
