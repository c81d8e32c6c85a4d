
/// <summary>
/// The kind of a ThreeCountry book page, from its target name.
/// </summary>
public enum PageType
{
    None,
    Game,
    Card,
    Video,
    Audio,
    About,
    Map,
    Normal
}
