// Stand-in for Unity IAP's GooglePlay: the Google Play store's name.
namespace UnityEngine.Purchasing
{
    public static class GooglePlay
    {
        public const string Name = "GooglePlay";
    }
}
