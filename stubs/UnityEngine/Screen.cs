// Stand-in for Unity's UnityEngine.Screen: the device screen size (set through Player.SetScreen).
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; internal set; } = 720;

        public static int height { get; internal set; } = 1280;
    }
}
