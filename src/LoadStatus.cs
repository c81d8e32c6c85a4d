
/// <summary>
/// How far a page's model has loaded.
/// </summary>
public enum LoadStatus
{
    NOT,
    LOADING,
    LOADFINISH
}
