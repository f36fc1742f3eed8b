/*
 * Start the game from a fresh state and check the work it does without a screen of its own: the
 * local reminders it schedules from saved dates, the leaderboard body it posts, the server time
 * taken from the probe's Date header, the hub badges, and the counting of mini-game minutes. Each
 * test first seeds PlayerPrefs, because the game reads them while it starts. StartAtMenu then runs
 * the start, waits and plays any further clicks and waits through Do. Results are read back from
 * LocalNotifications.Scheduled, GameServer.Requests, PlayerPrefs, the visible objects given by
 * Seen, and the injected AppDataModel.
 */
using System;
using System.Linq;
using StandIn;
using strange.extensions.context.impl;
using UnityEngine;
using Xunit;

// Jobs without a screen of their own: reminders, leaderboard, server time, hub badges, mini-game play time.
public class BackgroundTests : GameTest
{
	/// <summary>
	/// Finds the one scheduled reminder whose message is the localized text for key and gives its
	/// delay in hours, rounded to one decimal. If no reminder has that text it gives null, and if
	/// two share the text SingleOrDefault throws.
	/// </summary>
	static double? Reminder(string key) =>
		LocalNotifications.Scheduled.Where(n => n.Message == LocalizationManager.GetText(key)).Select(n => (double?)Math.Round(n.Hours, 1)).SingleOrDefault();

	/// <summary>
	/// Program.Start has to come after each test's PlayerPrefs writes, because the start reads
	/// them. The 6-second wait comes before the given lines are played.
	/// </summary>
	static void StartAtMenu(params string[] lines)
	{
		PlayerPrefs.SetInt("UICanvasStartMenuTutorial", 0);
		PlayerPrefs.SetInt("UICanvasTreesTutorial", 0);
		Program.Start();
		Do("wait 6");
		Do(lines);
	}

	[Fact]
	public void StartReplacesTheRemindersWithTheOnesTheSavedStateGives()
	{
		// The count of 5 below equals the reminders checked non-null (1, 2, 4, 5 and 6), so this
		// earlier "old" reminder must be gone after the start.
		LocalNotifications.Schedule("old", "old", 1);
		// Two dates are stored with DateTime.ToString and two with ToBinary, each in the form its
		// key is read back in.
		PlayerPrefs.SetString("openingDateTime", DateTime.Now.AddHours(-2).ToString());
		PlayerPrefs.SetString("cardUnlockDateTime", DateTime.Now.AddHours(3).ToString());
		PlayerPrefs.SetString("MiniGamesLastEntered", DateTime.Now.AddDays(-1).ToBinary().ToString());
		PlayerPrefs.SetString("LastAnimationOpenTime", DateTime.UtcNow.AddDays(-1).ToBinary().ToString());
		StartAtMenu();
		Assert.Equal(5, LocalNotifications.Scheduled.Count);
		Assert.InRange(Reminder("PushNotification1").Value, 2, 6);
		Assert.Equal(22, Reminder("PushNotification2"));
		// There is no story reminder here, although the next test, with the same unlock date three
		// hours ahead but no opening date, gets one at 3 hours.
		Assert.Null(Reminder("PushNotification3"));
		Assert.Equal(24, Reminder("PushNotification4"));
		Assert.Equal(72, Reminder("PushNotification5"));
		Assert.Equal(144, Reminder("PushNotification6"));
	}

	[Fact]
	public void StoryReminderWhenTheChestPriceIsNotWaitingAndNoneForLongPastVisits()
	{
		PlayerPrefs.SetString("cardUnlockDateTime", DateTime.Now.AddHours(3).ToString());
		PlayerPrefs.SetString("MiniGamesLastEntered", DateTime.Now.AddDays(-3).ToBinary().ToString());
		PlayerPrefs.SetString("LastAnimationOpenTime", DateTime.UtcNow.AddDays(-8).ToBinary().ToString());
		StartAtMenu();
		// With the visits 3 and 8 days back, three reminders remain, against five in the test
		// above.
		Assert.Equal(3, LocalNotifications.Scheduled.Count);
		Assert.Equal(3, Reminder("PushNotification3"));
		Assert.Equal(72, Reminder("PushNotification5"));
	}

	[Fact]
	public void UpgradingTheChestSendsTheRebuiltScoreToTheServer()
	{
		PlayerPrefs.SetInt("TCoinsAmount", 100);
		PlayerPrefs.SetInt("gameTime", 40);
		PlayerPrefs.SetInt(AppDataModel.OPEN_ANIMATION_KEY + 0, 1);
		StartAtMenu("click UICanvasStartMenu/gamesButton", "wait 3", "click UICanvasGrowingTreesScreen/chestContainer/UIChest/upgradeButton",
			"click UIZalvolioCoinsBuyPopUp/confirmButton", "wait 1");
		// chestLevels1 has to be visible once the upgrade has been bought.
		Assert.Contains("chestLevels1", Seen());
		// The posted body has to match in full, field order included; time=40 is the seeded
		// gameTime.
		Assert.Contains(GameServer.Requests, r => r.Method == "POST" && r.Path == "/content.example/api/apps/10/leaderboard.json"
			&& r.Body == "mult=1&g0_q=0&g1_g=0&g1_c=1&g1_t=0&g2_r=0&g2_m=0&g2_e=0&g3_k=0&time=40&score=290");
	}

	[Fact]
	public void TheStartTakesTheServerTimeFromTheProbesDateHeaderWhichStaysWhenOffline()
	{
		// The requests are counted before the start, so that only a probe sent by this start can
		// match.
		int sent = GameServer.Requests.Count;
		StartAtMenu();
		var appData = ((MainContextRoot)Context.firstContext).injectionBinder.GetInstance<AppDataModel>();
		Assert.Contains(GameServer.Requests.Skip(sent), r => r.Path == "/www.google.com/");
		// Whole seconds only, because the Date header, written in the "r" format, carries no
		// fraction of a second.
		Assert.Equal(0, appData.originTime.Ticks % TimeSpan.TicksPerSecond);
		Assert.InRange((DateTime.UtcNow - appData.originTime).TotalSeconds, -1, 60);
		// A marker date is set before the server goes down. A new E_ServerTime event with no
		// server must then leave it in place.
		appData.originTime = new DateTime(2000, 1, 1);
		GameServer.Stop();
		MainContextView.DispatchStrangeEvent(EventGlobal.E_ServerTime);
		Do("wait 1");
		Assert.Equal(new DateTime(2000, 1, 1), appData.originTime);
	}

	[Fact]
	public void HubBadgesShowTheFreeChestTheUnlockedCardAndNewIngredients()
	{
		PlayerPrefs.SetInt("SunEnergy", 50);
		StartAtMenu("click UICanvasStartMenu/gamesButton", "wait 3");
		string seen = Seen();
		Assert.Contains("treesAttention", seen);
		Assert.Contains("storiesAttention", seen);
		Assert.DoesNotContain("cookingAttention", seen);
		// Opening the free chest removes the trees badge and leaves no treesAttention key in
		// PlayerPrefs.
		Do("click UICanvasGrowingTreesScreen/chestContainer/UIChest/openButton", "wait 3");
		Assert.DoesNotContain("treesAttention", Seen());
		Assert.False(PlayerPrefs.HasKey("treesAttention"));
		// The cooking badge shows only after cooking has been visited, and its saved key is
		// cookAttention, not the object's name cookingAttention.
		Do("click UICanvasMiniGamesSwitchMenu/CookingButton", "wait 3");
		Assert.Contains("cookingAttention", Seen());
		Assert.True(PlayerPrefs.HasKey("cookAttention"));
	}

	[Fact]
	public void NoTreesOrStoriesBadgeWhileTheChestIsUsedAndTheCardLocked()
	{
		// The chest opened an hour ago, one opening is counted, and the card unlocks in an hour,
		// so neither badge may show.
		PlayerPrefs.SetString("openingDateTime", DateTime.Now.AddHours(-1).ToString());
		PlayerPrefs.SetInt("chestOpeningCount", 1);
		PlayerPrefs.SetString("cardUnlockDateTime", DateTime.Now.AddHours(1).ToString());
		StartAtMenu("click UICanvasStartMenu/gamesButton", "wait 3");
		string seen = Seen();
		Assert.DoesNotContain("treesAttention", seen);
		Assert.DoesNotContain("storiesAttention", seen);
	}

	[Fact]
	public void PlayTimeCountsWholeMinutesOnlyWhileAMiniGameIsOpen()
	{
		PlayerPrefs.SetInt("gameTime", 7);
		// The hub opens after the 6-second start wait, so 55 seconds in it is short of a minute
		// and gameTime stays at 7. Ten more seconds pass the 60-second mark, which makes it 8.
		StartAtMenu("click UICanvasStartMenu/gamesButton", "wait 55");
		Assert.Equal(7, PlayerPrefs.GetInt("gameTime"));
		Do("wait 10");
		Assert.Equal(8, PlayerPrefs.GetInt("gameTime"));
		// The new minute also reaches the server straight away, in the last two fields of the
		// leaderboard body.
		Assert.Contains(GameServer.Requests, r => r.Body.EndsWith("&time=8&score=8"));
		// A full 60 seconds back at the start menu adds nothing, because minutes count only while
		// a mini-game screen is open.
		Do("click UICanvasMiniGamesSwitchMenu/exitButton", "wait 60");
		Assert.Contains("UICanvasStartMenu", Seen());
		Assert.Equal(8, PlayerPrefs.GetInt("gameTime"));
	}
}
