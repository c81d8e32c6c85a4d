// Stand-in for ShareSDK's PlatformType: the share targets the app names.
namespace cn.sharesdk.unity3d
{
    public enum PlatformType
    {
        WeChat,
        WeChatMoments,
    }
}
