// Stand-in for Unity's UnityEngine.Input, Touch, TouchPhase and KeyCode; the state of a frame is what EngineHost set before it.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended }

    public enum KeyCode
    {
        Escape = 27
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        /// <summary>
        /// No device is read: the host writes these fields and BeginFrame copies them, so presses
        /// and key edges show only from the next BeginFrame, unlike Unity, which samples real input
        /// each frame.
        /// </summary>
        internal static Vector3 hostMouse;
        internal static readonly bool[] hostButtons = new bool[3];
        internal static readonly HashSet<KeyCode> hostKeys = new HashSet<KeyCode>();
        internal static Touch[] hostTouches = new Touch[0];

        static readonly bool[] buttons = new bool[3], prevButtons = new bool[3];
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), prevKeys = new HashSet<KeyCode>();
        static Touch[] current = new Touch[0];

        public static Vector3 mousePosition { get; private set; }
        public static int touchCount => current.Length;
        public static Touch[] touches => (Touch[])current.Clone();
        public static Touch GetTouch(int index) => current[index];

        public static bool GetMouseButton(int b) => buttons[b];
        public static bool GetMouseButtonDown(int b) => buttons[b] && !prevButtons[b];
        public static bool GetMouseButtonUp(int b) => !buttons[b] && prevButtons[b];
        public static bool GetKeyDown(KeyCode k) => keys.Contains(k) && !prevKeys.Contains(k);
        public static bool GetKeyUp(KeyCode k) => !keys.Contains(k) && prevKeys.Contains(k);

        internal static void BeginFrame()
        {
            buttons.CopyTo(prevButtons, 0);
            hostButtons.CopyTo(buttons, 0);
            prevKeys.Clear();
            prevKeys.UnionWith(keys);
            keys.Clear();
            keys.UnionWith(hostKeys);
            mousePosition = hostMouse;
            current = hostTouches;
        }

        internal static void Reset()
        {
            hostMouse = Vector3.zero;
            mousePosition = Vector3.zero;
            hostTouches = current = new Touch[0];
            foreach (bool[] a in new[] { hostButtons, buttons, prevButtons }) System.Array.Clear(a, 0, a.Length);
            hostKeys.Clear();
            keys.Clear();
            prevKeys.Clear();
        }
    }
}
