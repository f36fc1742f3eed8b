/*
 * Polls the chest and story models once a second and raises attention events when the chest
 * opening count is zero or a story card is unlocked. Execute hands the Update coroutine to
 * Executer and returns at once, while the loop keeps running.
 */
using System.Collections;
using UnityEngine;

public class AttentionUpdateCommand : BaseCommand
{
    public const string TREES_KEY = "treesAttention";
    public const string COOK_KEY = "cookAttention";
    public const string STORIES_KEY = "storiesAttention";

    public AttentionUpdateCommand() { }

    [Inject]
    public ChestModel chest { get; private set; }

    [Inject]
    public HeroicStories stories { get; private set; }

    public override void Execute()
    {
        Executer.Execute(Update());
    }

    IEnumerator Update()
    {
        while (true)
        {
            chest.Update();
            // While the count stays 0, the event and the zeroed key are repeated on every
            // one-second tick.
            if(chest.ChestOpeningCount == 0)
            {
                dispatcher.Dispatch(EventGlobal.E_TreesAttentionShow);
                PlayerPrefs.SetInt(TREES_KEY, 0);
            }
            if(stories.CardUnlocked)
            {
                dispatcher.Dispatch(EventGlobal.E_StoriesAttentionShow);
                PlayerPrefs.SetInt(STORIES_KEY, 0);
            }
            yield return new WaitForSeconds(1);
        }
    }
}
