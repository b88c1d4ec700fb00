// Not part of Unity: the host side of the engine stand-in (player loop, device input, reset between tests).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        public static int ScreenWidth = 1920, ScreenHeight = 1080;
        public static readonly List<string> Log = new List<string>();
        /// <summary>Texts the last OnGUI pass drew (labels, boxes, buttons), in order.</summary>
        public static readonly List<string> GUIText = new List<string>();
        public static SystemLanguage SystemLanguage { get; set; } = SystemLanguage.English;

        /// <summary>Forgets every object, asset and record and puts time, input and settings back to their start.</summary>
        public static void Reset()
        {
            Lifecycle.Reset();
            Resources.Clear();
            PlayerPrefs.DeleteAll();
            Time.Reset();
            Input.Reset();
            Application.Reset();
            Random.InitState(0);
            Log.Clear();
            GUIText.Clear();
            ScreenWidth = 1920;
            ScreenHeight = 1080;
            SystemLanguage = SystemLanguage.English;
        }

        public static void RunFrame(float deltaTime = 1f / 60f) => Lifecycle.RunFrame(deltaTime);

        public static void RunFrames(int count, float deltaTime = 1f / 60f)
        {
            for (int i = 0; i < count; i++) RunFrame(deltaTime);
        }

        public static void SetMousePosition(Vector3 p) => Input.hostMouse = p;
        public static void SetMouseButton(int button, bool down) => Input.hostButtons[button] = down;

        public static void SetKey(KeyCode key, bool down)
        {
            if (down) Input.hostKeys.Add(key);
            else Input.hostKeys.Remove(key);
        }

        public static void SetTouches(params Touch[] touches) => Input.hostTouches = (Touch[])touches.Clone();

        /// <summary>Registers an asset under a Resources path; a GameObject hierarchy becomes a prefab outside the frame loop.</summary>
        public static void RegisterResource(string path, Object asset) => Resources.Register(path, asset);

        /// <summary>Sets a field by name, private ones included, as the scene loader does for [SerializeField] fields.</summary>
        public static void SetField(object target, string fieldName, object value)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(fieldName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (f == null) continue;
                Type ft = Nullable.GetUnderlyingType(f.FieldType) ?? f.FieldType;
                if (value != null && !ft.IsInstanceOfType(value) && value is IConvertible && (ft.IsPrimitive || ft.IsEnum))
                    value = ft.IsEnum ? Enum.ToObject(ft, value) : Convert.ChangeType(value, ft);
                f.SetValue(target, value);
                return;
            }
            throw new ArgumentException("No field " + fieldName + " in " + target.GetType());
        }
    }
}
