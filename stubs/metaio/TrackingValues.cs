// Stand-in for the metaio SDK's TrackingValues: one target's tracking result as onTrackingEvent receives it.
namespace metaio
{
    public class TrackingValues
    {
        public TrackingState state;
        public string cosName;
        public int coordinateSystemID;
    }
}
