// Stand-in for Unity's UnityEngine.Handheld: the vibration is only logged.
namespace UnityEngine
{
    public static class Handheld
    {
        public static void Vibrate()
        {
            Debug.Log("Handheld.Vibrate");
        }
    }
}
