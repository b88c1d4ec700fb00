// Stand-in for Unity's UnityEngine.Screen (size set by EngineHost).
namespace UnityEngine
{
    public static class Screen
    {
        public static int width => EngineHost.ScreenWidth;
        public static int height => EngineHost.ScreenHeight;
    }
}
