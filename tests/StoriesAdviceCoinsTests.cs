/*
 * Checks the heroic stories (answers, rewards and card locks), the timed advice that pays coins
 * when caught, and coin purchases with their confirm and not-enough popups. Prefs marks keys
 * present, always including three tutorial keys so their overlays stay hidden, and Pass advances
 * time in half-second steps. Some tests drive the UI through OpenHub and Do, while others call
 * HeroicStories and ZalvolioAdviceService directly after LoadData, which reads their PlayerPrefs
 * state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class StoriesAdviceCoinsTests : GameTest
{
	/// <summary>
	/// Upgrade is the full click command for the chest upgrade button, which costs 30 coins in the
	/// purchase tests.
	/// </summary>
	const string Stories = "UIHeroicStoriesScreen/", Quest = Stories + "questMenuGO/", Upgrade = "click UICanvasGrowingTreesScreen/chestContainer/UIChest/upgradeButton";

	static void Prefs(params string[] keys)
	{
		// A value of 0 is enough because the game checks whether these keys exist; with no
		// arguments only the tutorials are suppressed.
		foreach (var key in keys.Concat(new[] { "UICanvasStartMenuTutorial", "UICanvasTreesTutorial", "UICanvasStoriesTutorial" }))
			PlayerPrefs.SetInt(key, 0);
	}

	// Long waits in half-second frames (the advice comes every 7 minutes).
	static void Pass(float seconds)
	{
		// Runs ceil(seconds / 0.5) steps, so Pass(410) steps 820 times; adding 0.5 stays exact in
		// float.
		for (float t = 0; t < seconds; t += 0.5f)
			StandIn.Player.Step(0.5f);
	}

	/// <summary>
	/// Parses the saved unlock time with the current culture.
	/// </summary>
	static DateTime CardUnlock => DateTime.Parse(PlayerPrefs.GetString("cardUnlockDateTime"));

	/// <summary>
	/// Marks four power stories done, so the hub shows 4/5 and the next power story is the fifth.
	/// </summary>
	static void FourPowerStoriesDone() => Prefs("storystory_power1", "storystory_power2", "storystory_power3", "storystory_power4");

	[Fact]
	public void RightStoryAnswerPaysItsRewardOnceAndLocksTheCardForADay()
	{
		FourPowerStoriesDone();
		OpenHub("click UICanvasMiniGamesSwitchMenu/HeroButton", "wait 2");
		Assert.Contains("powerCountText: 4/5", Seen());
		Do("click " + Stories + "selectTypeMenuGO/selectPowerButton", "wait 1");
		string seen = Seen();
		Assert.Contains("UICanvasStoryTutorial", seen);
		Assert.Contains("prologText: You broke a vase.", seen);
		Assert.Contains("rewardText: 25", seen);
		// With the story tutorial showing, this pair of clicks ends in the right answer, paying
		// the reward of 25 shown for the fifth power story.
		Do("click " + Quest + "optionSecondButton", "click " + Quest + "optionFirstButton");
		Assert.Contains("epilogText: Well done, hero!", Seen());
		Assert.Contains("coinsText: 25", Seen());
		Assert.Equal(25, PlayerPrefs.GetInt("TCoinsAmount"));
		Assert.True(PlayerPrefs.HasKey("storystory_power5"));
		// A right answer locks the cards for about a day from now.
		Assert.InRange(CardUnlock, DateTime.Now.AddHours(23.9), DateTime.Now.AddDays(1));
		// After seven seconds the quest screen closes, and the hub shows the new count and a
		// countdown starting at 23:59.
		Do("wait 7");
		seen = Seen();
		Assert.DoesNotContain("questMenuGO", seen);
		Assert.Contains("powerCountText: 5/5", seen);
		Assert.Contains("timeToUnlockCards: Попробуй снова через 23:59:", seen);
	}

	[Fact]
	public void WrongStoryAnswerLocksTheCardForFiveMinutesUntilItsTimePasses()
	{
		FourPowerStoriesDone();
		Prefs("UICanvasStoryTutorial");
		OpenHub("click UICanvasMiniGamesSwitchMenu/HeroButton", "wait 2", "click " + Stories + "selectTypeMenuGO/selectPowerButton", "wait 1");
		Do("click " + Quest + "optionFirstButton", "click " + Quest + "optionSecondButton", "wait 7");
		Assert.Equal(0, PlayerPrefs.GetInt("TCoinsAmount"));
		Assert.False(PlayerPrefs.HasKey("storystory_power5"));
		// A wrong answer pays nothing, saves no story and locks the cards for about five minutes.
		Assert.InRange(CardUnlock, DateTime.Now.AddMinutes(4.5), DateTime.Now.AddMinutes(5));
		Assert.Contains("timeToUnlockCards: Попробуй снова через 00:04:", Seen());
		// Do returns text starting with "not clickable" when the locked card ignores the click.
		Assert.StartsWith("not clickable", Do("click " + Stories + "selectTypeMenuGO/selectPowerButton"));
		PlayerPrefs.SetString("cardUnlockDateTime", DateTime.Now.AddSeconds(-1).ToString());
		// Moves the lock one second into the past, then switches tabs so the hub reloads it and
		// drops the countdown.
		Do("click UICanvasMiniGamesSwitchMenu/TreesButton", "wait 2", "click UICanvasMiniGamesSwitchMenu/HeroButton", "wait 2");
		Assert.DoesNotContain("timeToUnlockCards", Seen());
		Do("click " + Stories + "selectTypeMenuGO/selectPowerButton", "wait 1");
		Assert.Contains("prologText: You broke a vase.", Seen());
	}

	[Fact]
	public void CardAndAdviceDatesSavedUnderOneDeviceCultureAreReadUnderAnother()
	{
		// The first action saves a card lock and an advice count; the second loads them again
		// through the services under a different culture and must read the same values.
		SavedUnderOneCultureReadUnderAnother(() =>
		{
			FourPowerStoriesDone();
			Prefs("UICanvasStoryTutorial");
			OpenHub("click UICanvasMiniGamesSwitchMenu/HeroButton", "wait 2", "click " + Stories + "selectTypeMenuGO/selectPowerButton", "wait 1", "click " + Quest + "optionFirstButton");
			PlayerPrefs.SetInt("ZalvolioAdviceService_appearancesCount", 3);
		}, () =>
		{
			var stories = new HeroicStories();
			stories.LoadData();
			Assert.InRange(stories.TimeToUnclockStorie, DateTime.Now.AddMinutes(4.5), DateTime.Now.AddMinutes(5));
			var advice = new ZalvolioAdviceService();
			advice.LoadData();
			Assert.Equal(3, advice.AppearancesCount);
		});
	}

	[Fact]
	public void StoryRewardGrowsWithTheStoriesDoneOfItsType()
	{
		var stories = new HeroicStories();
		var rewards = new List<int>();
		// Five power stories followed by one energy story; clearing the lock before each pass lets
		// SelectStory pick the next story.
		foreach (var type in new[] { StoryType.Power, StoryType.Power, StoryType.Power, StoryType.Power, StoryType.Power, StoryType.Energy })
		{
			PlayerPrefs.DeleteKey("cardUnlockDateTime");
			stories.LoadData();
			stories.selectedStoryType = type;
			stories.SelectStory();
			rewards.Add(stories.StoryRevard);
			Assert.True(stories.CheckQuestUnswer(stories.SelectedStory.CorrectOption));
		}
		// Rewards rise 10, 12, 15, 20, 25 with the power stories done, and the first energy story
		// starts again at 10 because only stories of its own type count.
		Assert.Equal(new[] { 10, 12, 15, 20, 25, 10 }, rewards);
	}

	// No daysAgo: no saved date, as on a fresh install.
	static void AdviceSaved(int? daysAgo, int catches)
	{
		Prefs();
		// Saves the date as Today minus daysAgo in current-culture text, so 0 means catches
		// already made today.
		if (daysAgo != null)
			PlayerPrefs.SetString("ZalvolioAdviceService_date", DateTime.Today.AddDays(-daysAgo.Value).ToString());
		PlayerPrefs.SetInt("ZalvolioAdviceService_appearancesCount", catches);
		Program.Start();
	}

	[Fact]
	public void AdviceComesAfterSevenMinutesAndHidesAfterTwelveSecondsLessTodaysCatches()
	{
		AdviceSaved(0, 4);
		Pass(410);
		// No advice at 410 seconds; after 419 seconds the loop steps frames until it appears.
		Assert.Null(GameObject.Find("UIZalvolioAdvice"));
		Pass(9);
		while (GameObject.Find("UIZalvolioAdvice") == null)
			Do("wait 0");
		Assert.Contains("adviceText: ", Seen());
		// With four catches today the advice must still be up after 6.5 seconds and gone by 7.5.
		Do("wait 6.5");
		Assert.NotNull(GameObject.Find("UIZalvolioAdvice"));
		Do("wait 1");
		Assert.Null(GameObject.Find("UIZalvolioAdvice"));
		Assert.Equal(0, PlayerPrefs.GetInt("TCoinsAmount"));
	}

	[Fact]
	public void CaughtAdvicePaysFiveCoinsAndAMissingDateCountsTheCatchesAgain()
	{
		// Five catches with no date must not count as today's, so advice still appears after 422
		// seconds.
		AdviceSaved(null, 5);
		Pass(422);
		Do("click UIZalvolioAdvice/adviceButton", "wait 3");
		Assert.Null(GameObject.Find("UIZalvolioAdvice"));
		Assert.Equal(5, PlayerPrefs.GetInt("TCoinsAmount"));
		Assert.Equal(1, PlayerPrefs.GetInt("TotalZalvolioCaches"));
		// Catching it restarts the count at 1 under today's date and adds 5 coins.
		Assert.Equal(1, PlayerPrefs.GetInt("ZalvolioAdviceService_appearancesCount"));
		Assert.Equal(DateTime.Today.ToString(), PlayerPrefs.GetString("ZalvolioAdviceService_date"));
	}

	[Fact]
	public void AdviceStopsAfterFiveCatchesADay()
	{
		// Five catches dated today stop the advice, so none appears even after 425 seconds.
		AdviceSaved(0, 5);
		Pass(425);
		Assert.Null(GameObject.Find("UIZalvolioAdvice"));
	}

	[Fact]
	public void AdviceMatchesThePartOfTheDayAndPrefersUnseenTips()
	{
		int hour = DateTime.Now.Hour;
		// Maps the hour to the tip for that part of the day: 7–11 gives 1, 12–17 gives 2, 18–22
		// gives 3, and any other hour gives none.
		int own = hour >= 7 && hour <= 11 ? 1 : hour >= 12 && hour <= 17 ? 2 : hour >= 18 && hour <= 22 ? 3 : 0;
		// Tips 4 and 5 fit any hour, so at 14:00 the expected set is tips 2, 4 and 5.
		var expected = new[] { own, 4, 5 }.Where(n => n > 0).Select(n => LocalizationManager.GetText("zalvolio_advices" + n)).OrderBy(t => t).ToList();
		var service = new ZalvolioAdviceService();
		service.LoadData();
		// The first Get calls, one per expected tip, must return each tip exactly once, compared
		// after sorting.
		var first = Enumerable.Range(0, expected.Count).Select(i => service.Get().Text).OrderBy(t => t).ToList();
		Assert.Equal(expected, first);
		// Further calls may repeat but must stay within the same set.
		for (int i = 0; i < 10; i++)
			Assert.Contains(service.Get().Text, expected);
	}

	[Fact]
	public void ConfirmedPurchasePaysAndRunsItsSuccessWhileCancelPaysNothing()
	{
		Prefs();
		PlayerPrefs.SetInt("TCoinsAmount", 100);
		OpenHub(Upgrade, "wait 1");
		string seen = Seen();
		Assert.Contains("UIZalvolioCoinsBuyPopUp", seen);
		Assert.Contains("priceText: 30", seen);
		Do("click UIZalvolioCoinsBuyPopUp/closeButton", "wait 2");
		Assert.DoesNotContain("UIZalvolioCoinsBuyPopUp", Seen());
		// Closing the buy popup keeps both the coins and the chest level unchanged.
		Assert.Equal(100, PlayerPrefs.GetInt("TCoinsAmount"));
		Assert.Equal(0, PlayerPrefs.GetInt("chestLevel"));
		Do(Upgrade, "wait 1", "click UIZalvolioCoinsBuyPopUp/confirmButton", "wait 2");
		Assert.DoesNotContain("UIZalvolioCoinsBuyPopUp", Seen());
		Assert.Contains("coinsText: 70", Seen());
		Assert.Equal(70, PlayerPrefs.GetInt("TCoinsAmount"));
		// Confirming takes the price, 100 − 30 = 70, and runs the upgrade.
		Assert.Equal(1, PlayerPrefs.GetInt("chestLevel"));
	}

	[Fact]
	public void TooFewCoinsShowTheMissingAmountAndPayNothing()
	{
		Prefs();
		PlayerPrefs.SetInt("TCoinsAmount", 10);
		OpenHub(Upgrade, "wait 1");
		string seen = Seen();
		Assert.DoesNotContain("UIZalvolioCoinsBuyPopUp", seen);
		Assert.Contains("UIZalvolioCoinsNotEnoughPopUp", seen);
		// The not-enough popup shows the shortfall, 30 − 10 = 20.
		Assert.Contains("coinsText: 20", seen);
		Do("click UIZalvolioCoinsNotEnoughPopUp/closeButton", "wait 2");
		Assert.DoesNotContain("UIZalvolioCoinsNotEnoughPopUp", Seen());
		Assert.Equal(10, PlayerPrefs.GetInt("TCoinsAmount"));
		Assert.Equal(0, PlayerPrefs.GetInt("chestLevel"));
	}
}
