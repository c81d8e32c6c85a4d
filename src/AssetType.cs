
/// <summary>
/// The book whose resources are updated and whose scene is entered; NONE is the app's own base resources.
/// </summary>
public enum AssetType
{
    NONE,
    MAGICZOO,
    MAGICDINOSAUR,
    MAGICMAT,
    FENLELIX,
    MAGICFRUITSENGLISH,
    TIYANGUAN,
    QITIANZHEN,
    RAINDROP,
    GALSARIO,
    THREECOUNTRY,
    PRIROTRA
}
