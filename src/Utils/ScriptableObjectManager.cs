/*
 * Gives each subclass T a lazily loaded shared asset. The first read of Instance loads it from
 * Resources by T's simple name, falls back to any loaded T, and throws if none exists.
 */
using System;

namespace Utils
{
    using UnityEngine;

    public abstract class ScriptableObjectManager<T> : ScriptableObject where T : ScriptableObjectManager<T>
    {
        private static T instance;

        protected static T Instance
        {
            get
            {
                // Unity's == also treats a destroyed asset as null, so the asset is loaded again
                // in that case.
                if (instance == null)
                {
                    instance = Load();
                }

                return instance;
            }
        }

        protected ScriptableObjectManager()
        {

        }

        private static T Load()
        {
            // Keeps only the part after the last dot, so A.B.Settings gives Settings.
            string[] values = typeof(T).ToString().Split('.');
            string targetName = values[values.Length - 1];

            T asset = Resources.Load(targetName, typeof(T)) as T;

            if (asset == null)
            {
                T[] loadedAssets = Resources.FindObjectsOfTypeAll<T>();
                if (loadedAssets.Length == 0)
                {
                    throw new Exception("Unable to find a resource of type: " + typeof(T));
                }
                else
                {
                    asset = loadedAssets[0];
                }
            }

            return asset;
        }
    }
}
