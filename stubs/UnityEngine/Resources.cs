// Stand-in for Unity's UnityEngine.Resources and TextAsset: registered assets, text files beside the build.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        internal static IEnumerable<Object> Assets() => assets.Values.ToArray();
        internal static void Clear() => assets.Clear();

        internal static void Register(string path, Object asset)
        {
            assets[path] = asset;
            if (asset is GameObject go)
            {
                go.assetRoot = true;
                Lifecycle.ActivationChanged(go);
                go.activeSelfValue = true;
            }
        }

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        /// <summary>
        /// Paths that were never registered fall back to text files in a Resources folder beside
        /// the build; Unity loads only assets packed into the player.
        /// </summary>
        public static Object Load(string path, Type type)
        {
            if (!assets.TryGetValue(path, out Object o) || !o)
            {
                o = ReadText(path);
                if (o != null) assets[path] = o;
            }
            if (o is GameObject go && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
            return o && type.IsInstanceOfType(o) ? o : null;
        }

        static TextAsset ReadText(string path)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
            if (!Directory.Exists(dir)) return null;
            string file = Directory.GetFiles(dir, Path.GetFileName(path) + ".*").OrderBy(f => f).FirstOrDefault();
            return file == null ? null : new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
        }

        public static T[] FindObjectsOfTypeAll<T>() where T : Object => Lifecycle.Find(typeof(T), true).Cast<T>().ToArray();
        /// <summary>
        /// This frees nothing and comes back already done, unlike Unity's asynchronous unload.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true };
    }
}
