
/// <summary>
/// Told by a resource loader when the asset it was asked for is loaded, or that it failed.
/// </summary>
public interface IResLoadListener
{
    void Finish(object asset);
    void Failure();
}
