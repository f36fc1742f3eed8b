/*
 * Loads quest stories from the "stories" JSON resource and translates the quest and option texts
 * as it loads. It records each finished story under its own PlayerPrefs key. One shared cooldown
 * gates all stories: a correct answer locks the card for a day, a wrong one for five minutes. The
 * expected order is: construct, LoadData, set selectedStoryType, SelectStory, then
 * CheckQuestUnswer. StoryRevard depends on how many stories of the selected type are already done.
 * The registered callback fires only on a correct answer.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SimpleJSON;
using UnityEngine;

public class HeroicStories
{
    public const StoryType START_STORY_TYPE = StoryType.Power;
    public const string FILE_PATH = "stories";
    public const int TOTAL_ONE_TYPE_STORIES = 5;

    public StoryType selectedStoryType;

    /// <summary>
    /// Counted once at construction from all loaded stories, whether done or not.
    /// </summary>
    private int powerStoriesCount, energyStoriesCount, intellectStoriesCount;

    private List<Story> stories = new List<Story>();
    /// <summary>
    /// Holds the default DateTime until LoadData runs, so CardUnlocked is true before loading.
    /// </summary>
    private System.DateTime cardUnlockDateTime;
    private UnityEngine.Events.UnityAction onUpdate;

    public HeroicStories()
    {
        SelectedStory = null;
        stories = new List<Story>();

        // Resources.Load returns null if the asset is missing, and reading json.text then throws.
        TextAsset json = Resources.Load<TextAsset>(FILE_PATH);
        JSONNode jsonNode = JSONNode.Parse(json.text);
        foreach (JSONClass jsonStory in jsonNode.AsArray)
        {
            stories.Add(new Story(
                (string)jsonStory["name"],
                (string)jsonStory["prolog"],
                LocalizationManager.GetText((string)jsonStory["quest"]),
                LocalizationManager.GetText((string)jsonStory["option1"]),
                LocalizationManager.GetText((string)jsonStory["option2"]),
                LocalizationManager.GetText((string)jsonStory["option3"]),
                (QuestOptionSet)jsonStory["correctOption"].AsInt,
                (string)jsonStory["epilog"],
                (StoryType)jsonStory["type"].AsInt,
                (string)jsonStory["prologIconPath"],
                (string)jsonStory["option1IconPath"],
                (string)jsonStory["option2IconPath"],
                (string)jsonStory["option3IconPath"],
                (string)jsonStory["epilogIconPath"]
            ));
        }

        powerStoriesCount = GetByType(StoryType.Power).Count;
        energyStoriesCount = GetByType(StoryType.Energy).Count;
        intellectStoriesCount = GetByType(StoryType.Intellect).Count;

        SelectedStoryChecked = false;
    }

    public Story SelectedStory { get; private set; }

    public bool SelectedStoryChecked { get; private set; }

    public System.DateTime  TimeToUnclockStorie
    {
        get
        {
            return cardUnlockDateTime;
        }
    }


    public bool CardUnlocked
    {
        get
        {
            return System.DateTime.Now > cardUnlockDateTime;
        }
    }

    /// <summary>
    /// The time left until unlock. It is negative once the card is unlocked.
    /// </summary>
    public System.TimeSpan CardUnlockDateTime
    {
        get
        {
            return cardUnlockDateTime.Subtract(System.DateTime.Now);
        }
    }

    public void LoadData()
    {
        foreach (Story story in stories)
        {
            // The key's presence alone marks a story done, and its stored value is ignored.
            story.Done = PlayerPrefs.HasKey("story" + story.Name);
        }

        // Written with ToString and read with Parse, both in the invariant culture. An absent key
        // means the card unlocks right away.
        cardUnlockDateTime = System.DateTime.Parse(PlayerPrefs.GetString("cardUnlockDateTime", System.DateTime.Now.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
    }

    public List<Story> GetByType(StoryType type)
    {
        return stories.FindAll(story => story.Type == type);
    }

    /// <summary>
    /// Picks uniformly at random among the undone stories of selectedStoryType. If there are none,
    /// or the card is locked, it returns early and keeps any earlier selection with its checked
    /// flag unchanged.
    /// </summary>
    public void SelectStory()
    {
        List<Story> storiesOfSelectedType = new List<Story>();
        foreach (Story story in stories)
        {
            if (story.Type == selectedStoryType && !story.Done)
                storiesOfSelectedType.Add(story);
        }
        if (storiesOfSelectedType.Count == 0 || !StoryTypeUnlocked(selectedStoryType))
            return;
        SelectedStory = storiesOfSelectedType[UnityEngine.Random.Range(0, storiesOfSelectedType.Count)];
        SelectedStoryChecked = false;
    }

    public void DeselectStory()
    {
        SelectedStory = null;
    }

    public int GetDoneStoriesCountByType(StoryType type)
    {
        int result = 0;
        foreach (Story story in stories)
        {
            if (story.Type == type)
            {
                if (story.Done)
                    result++;
            }
        }
        return result;
    }

    public int DoneStories
    {
        get
        {
            int result = 0;
            foreach (Story story in stories)
            {
                if (story.Done)
                    result += 1;
            }
            return result;
        }
    }

    public int GetStoriesTotalCountByType(StoryType type)
    {
        switch (type)
        {
            case StoryType.Power:
                return powerStoriesCount;
            case StoryType.Energy:
                return energyStoriesCount;
            case StoryType.Intellect:
                return intellectStoriesCount;
        }
        // Any type other than the three listed counts as having no stories.
        return 0;
    }

    /// <summary>
    /// Only one answer counts per selection. The flag is set before the null check, so a call with
    /// no story selected also uses up the attempt until SelectStory runs again.
    /// </summary>
    public bool CheckQuestUnswer(QuestOptionSet answer)
    {
        if (SelectedStoryChecked)
            return false;

        SelectedStoryChecked = true;

        if (SelectedStory == null)
            return false;

        // A correct answer persists the done key, locks the card for a day, marks the story and
        // notifies the listener.
        if (answer == SelectedStory.CorrectOption)
        {
            PlayerPrefs.SetInt("story" + SelectedStory.Name, 0);
            SaveUnlockDateTime(System.DateTime.Now.AddDays(1));
            SelectedStory.Done = true;

            if (onUpdate != null)
                onUpdate();

            return true;
        }

        // A wrong answer only starts a five-minute lock, and the story stays undone.
        SaveUnlockDateTime(System.DateTime.Now.AddMinutes(5));
        return false;
    }

    private void SaveUnlockDateTime(System.DateTime dateTime)
    {
        cardUnlockDateTime = dateTime;
        PlayerPrefs.SetString("cardUnlockDateTime", dateTime.ToString(CultureInfo.InvariantCulture));
    }

    public int StoryRevard
    {
        get
        {
            // Counts done stories before this one, so the reward does not move after answering.
            // Getting the third Power story right gives 3 - 1 = 2, reward 15. No selected story
            // counts as not done, and past four it gives 0.
            int doneCountBefore = GetDoneStoriesCountByType(selectedStoryType) + (SelectedStory != null && SelectedStory.Done ? -1 : 0);
            switch (doneCountBefore)
            {
                case 0:
                    return 10;
                case 1:
                    return 12;
                case 2:
                    return 15;
                case 3:
                    return 20;
                case 4:
                    return 25;
            }
            return 0;
        }
    }

    /// <summary>
    /// Ignores the type: every type shares the single card lock.
    /// </summary>
    public bool StoryTypeUnlocked(StoryType type)
    {
        return CardUnlocked;
    }

    /// <summary>
    /// Keeps a single callback. A later call replaces the earlier one.
    /// </summary>
    public void OnUpdateData(UnityEngine.Events.UnityAction action)
    {
        onUpdate = action;
    }
}
