// Stand-in for ShareSDK's PlatformType: the sign-in and share platforms the game uses.
namespace cn.sharesdk.unity3d
{
    public enum PlatformType
    {
        WeChat,
        WeChatMoments,
        QQ,
        Facebook
    }
}
