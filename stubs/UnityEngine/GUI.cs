// Stand-in for Unity's immediate-mode GUI (nothing is drawn: texts are listed in EngineHost.GUIText; a button reports a click in its rect).
namespace UnityEngine
{
    public static class GUI
    {
        public static void Label(Rect position, string text)
        {
            EngineHost.GUIText.Add(text);
        }

        public static void Box(Rect position, string text)
        {
            EngineHost.GUIText.Add(text);
        }

        /// <summary>True in the frame mouse button 0 goes down inside the rect (GUI rects count y from the top).</summary>
        public static bool Button(Rect position, string text)
        {
            EngineHost.GUIText.Add(text);
            if (!Input.GetMouseButtonDown(0))
            {
                return false;
            }
            Vector3 m = Input.mousePosition;
            float y = Screen.height - m.y;
            return m.x >= position.x && m.x < position.x + position.width && y >= position.y && y < position.y + position.height;
        }
    }
}
