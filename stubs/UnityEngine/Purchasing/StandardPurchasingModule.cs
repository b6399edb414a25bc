// Stand-in for Unity IAP's StandardPurchasingModule: picks the store of the platform.
namespace UnityEngine.Purchasing
{
    public class StandardPurchasingModule
    {
        internal string storeName;

        /// <summary>
        /// Apple platforms buy from "AppleAppStore", the others from Google Play.
        /// </summary>
        public static StandardPurchasingModule Instance()
        {
            RuntimePlatform platform = Application.platform;
            bool apple = platform == RuntimePlatform.IPhonePlayer || platform == RuntimePlatform.OSXPlayer || platform == RuntimePlatform.OSXEditor;
            return new StandardPurchasingModule { storeName = apple ? "AppleAppStore" : GooglePlay.Name };
        }
    }
}
