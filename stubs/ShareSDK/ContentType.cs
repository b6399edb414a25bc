// Stand-in for ShareSDK's ContentType: the kind of shared content.
namespace cn.sharesdk.unity3d
{
    public enum ContentType
    {
        Image
    }
}
