// Stand-in for the metaio SDK's TrackingState: whether a target came into or left view.
namespace metaio
{
    public enum TrackingState
    {
        Found,
        Lost,
    }
}
