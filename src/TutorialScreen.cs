/// <summary>
/// Eight tutorial screens, numbered 0 to 7 in declaration order.
/// </summary>
public enum TutorialScreen
{
    MiniGamesMenuCooking,
    CookingInventory,
    CookingTypes,
    CookingFeed,
    TreesInventory,
    StoriesTypes,
    StoriesStory,
    StoriesOptions
}
