// Stand-in for the metaio SDK's metaioSDK: the tracking configurations the app switches between.
namespace metaio
{
    public static class metaioSDK
    {
        // GameLogic reads index 6 (its scan-code mode); the names are the stand-in's own.
        public static string[] trackingAssets =
        {
            "TrackingConfig0", "TrackingConfig1", "TrackingConfig2", "TrackingConfig3",
            "TrackingConfig4", "TrackingConfig5", "TrackingConfig6",
        };
    }
}
