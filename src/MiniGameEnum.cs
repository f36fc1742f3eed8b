/// <summary>
/// Three mini-games, numbered by default: Cooking 0, GrowingTrees 1 and HeroicStories 2.
/// </summary>
public enum MiniGameEnum
{
    Cooking,
    GrowingTrees,
    HeroicStories
}
