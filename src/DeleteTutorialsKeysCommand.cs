/*
 * Deletes the PlayerPrefs keys for seven tutorials, so later reads no longer find them; deleting a
 * key that is not stored does nothing.
 */
using UnityEngine;

public class DeleteTutorialsKeysCommand : BaseCommand
{
    /// <summary>
    /// Each value matches a canvas object name used by the show and hide commands, for example
    /// COOKING_FEED_KEY and the cooking feed tutorial canvas.
    /// </summary>
    public const string START_SCREEN_KEY = "UICanvasStartMenuTutorial";
    public const string HUD_KEY = "UICanvasHUDTutorial";
    public const string COOKING_START_KEY = "UICanvasCookingTutorial";
    public const string COOKING_FEED_KEY = "UICanvasCookingTutorial2";
    public const string TREES_KEY = "UICanvasTreesTutorial";
    public const string STORIES_KEY = "UICanvasStoriesTutorial";
    public const string STORY_KEY = "UICanvasStoryTutorial";

    public override void Execute()
    {
        PlayerPrefs.DeleteKey(START_SCREEN_KEY);
        PlayerPrefs.DeleteKey(HUD_KEY);
        PlayerPrefs.DeleteKey(COOKING_START_KEY);
        PlayerPrefs.DeleteKey(COOKING_FEED_KEY);
        PlayerPrefs.DeleteKey(TREES_KEY);
        PlayerPrefs.DeleteKey(STORIES_KEY);
        PlayerPrefs.DeleteKey(STORY_KEY);
    }
}
