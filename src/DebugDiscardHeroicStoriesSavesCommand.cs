using UnityEngine;

/// <summary>
/// Resets the story unlock timer and, unless the event data is true, the per-story unlock
/// flags, then reloads the stories and refreshes their view.
/// </summary>
public class DebugDiscardHeroicStoriesSavesCommand : BaseCommand
{
    [Inject]
    public HeroicStories stories { get; private set; }

	public override void Execute()
	{
        // The event data must be a bool; any other payload throws on this cast.
        bool isSkipTimer = (bool)eventData.data;

        PlayerPrefs.DeleteKey("cardUnlockDateTime");

        if (!isSkipTimer)
        {
            foreach (Story s in stories.GetByType(StoryType.Energy))
            {
                PlayerPrefs.DeleteKey("story" + s.Name);
            }
            foreach (Story s in stories.GetByType(StoryType.Power))
            {
                PlayerPrefs.DeleteKey("story" + s.Name);
            }
            foreach (Story s in stories.GetByType(StoryType.Intellect))
            {
                PlayerPrefs.DeleteKey("story" + s.Name);
            }
        }        

        // Reload after deleting keys so the model reflects the cleared saves before the view is
        // updated.
        stories.LoadData();

        dispatcher.Dispatch(EventGlobal.E_HeroicStoriesUpdateView, stories);
    }
}
