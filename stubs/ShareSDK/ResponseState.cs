// Stand-in for ShareSDK's ResponseState: the outcome of a share.
namespace cn.sharesdk.unity3d
{
    public enum ResponseState
    {
        Success,
        Fail,
        Cancel,
    }
}
