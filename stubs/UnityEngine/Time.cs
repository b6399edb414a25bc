// Stand-in for Unity's UnityEngine.Time: the player's frame clock.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }

        public static float deltaTime { get; internal set; }

        public static float unscaledDeltaTime
        {
            get { return deltaTime; }
        }

        public static int frameCount { get; internal set; }
    }
}
