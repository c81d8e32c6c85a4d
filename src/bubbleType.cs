
/// <summary>
/// What a bubble of the bubble game holds; none is "not chosen".
/// </summary>
public enum bubbleType
{
    number,
    zimu,
    boom,
    candy,
    empty,
    none
}
