
/// <summary>
/// The bookshelf's book categories.
/// </summary>
public enum BookType
{
    None,
    All,
    Free,
    Fruit,
    LandAnimal,
    MarineAnimals,
    Vehicle
}
