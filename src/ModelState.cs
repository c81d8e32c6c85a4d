
/// <summary>
/// The state of a fighting model in the ThreeCountry card fight.
/// </summary>
public enum ModelState
{
    NONE,
    RUN,
    FIGHT,
    DEAD
}
