// Stand-in for Unity's UnityEngine.Time, advanced by EngineHost.RunFrame.
namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1f;

        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        /// <summary>
        /// This moves only with frame time; Unity's reads the real clock, which also moves between
        /// frames.
        /// </summary>
        public static float realtimeSinceStartup => unscaledTime;
        public static int frameCount { get; private set; }
        public static int renderedFrameCount => frameCount;
        public static float timeScale { get => scale; set => scale = value < 0f ? 0f : value; }

        internal static void BeginFrame(float dt)
        {
            frameCount++;
            deltaTime = dt * scale;
            time += deltaTime;
            unscaledTime += dt;
        }

        internal static void Reset()
        {
            scale = 1f;
            deltaTime = time = unscaledTime = 0f;
            frameCount = 0;
        }
    }
}
