// Stand-in for the metaio SDK's AssetsManager (global namespace, as LoadingAssetBundle.cs calls it): unpacks the SDK's assets.
public static class AssetsManager
{
    /// <summary>The stand-in has no packed SDK assets to unpack, so there is nothing to do.</summary>
    public static void extractAssets(bool overwrite) { }
}
