/*
 * Checks the parent gate in front of settings and each settings action: sound, credits, the site
 * link, clearing the cache, rating, support email and the hidden debug mode. It also covers when
 * the rate popup appears after a cartoon and the other-books screen. OpenGate starts the program,
 * dismisses the menu tutorial and opens the gate; Named reads which picture the gate asks for, and
 * OpenSettings holds it long enough to pass. Results are read from visible objects, PlayerPrefs,
 * the saves folder, the server's request log and the URLs Player records as opened.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests : GameTest
{
	/// <summary>
	/// Picture names as held by the "hold" command; the gate message names one of them in upper
	/// case.
	/// </summary>
	static readonly string[] Pictures = { "sun", "star", "moon" };

	// The start menu's settings button; returns the picture the gate names.
	static string OpenGate()
	{
		Program.Start();
		Do("wait 6", "click UICanvasStartMenuTutorial/nextButton", "click UICanvasStartMenu/settingsButton");
		return Named();
	}

	static string Named()
	{
		// The message must name exactly one picture, each wrapped in spaces; Single throws when
		// none or several match.
		string message = GameObject.Find("UICanvasParentGate/message").GetComponent<Text>().text;
		return Pictures.Single(p => message.Contains(" " + p.ToUpper() + " "));
	}

	static void OpenSettings()
	{
		// A 2.5-second hold passes the gate, while the test below shows 1.5 seconds is too short.
		Do("hold " + OpenGate() + " 2.5");
		Assert.Contains("UICanvasSettings", Seen());
	}

	[Fact]
	public void HoldingTheNamedPictureOpensSettingsOverTheMenu()
	{
		Do("hold " + OpenGate() + " 2.5");
		Assert.True(Shows("UICanvasSettings/soundToggleButton"));
		Assert.False(Shows("UICanvasParentGate"));
		// Settings open over the start menu instead of replacing it, so the menu's other-books
		// button below still works.
		Assert.True(Shows("UICanvasStartMenu"));
		Do("click UICanvasStartMenu/otherBooksButton", "wait 1");
		Assert.True(Shows("UICanvasOtherBooks/closeButton"));
	}

	[Fact]
	public void WrongPictureOrShortPressKeepsTheGateAndCloseReturnsToTheMenu()
	{
		string named = OpenGate();
		// Holds a wrong picture for three seconds and then the right one for only 1.5 seconds;
		// neither press may open settings.
		Do("click UICanvasStartMenu/settingsButton", "hold " + Pictures.First(p => p != named) + " 3", "hold " + named + " 1.5");
		Assert.True(Shows("UICanvasParentGate"));
		Assert.False(Shows("UICanvasSettings"));
		Do("click UICanvasParentGate/closeButton", "wait 1");
		Assert.False(Shows("UICanvasParentGate"));
		Assert.True(Shows("UICanvasStartMenu/settingsButton"));
	}

	[Fact]
	public void SoundToggleIsKeptAndSilencesMusicAndEffects()
	{
		OpenSettings();
		Assert.Contains("soundToggleButton [toggle on]", Seen());
		Do("click UICanvasSettings/soundToggleButton");
		// The default of 1 makes a missing key fail, so these pass only when the toggle saved 0 to
		// both volumes.
		Assert.Equal(0, PlayerPrefs.GetFloat("SFXVolume", 1));
		Assert.Equal(0, PlayerPrefs.GetFloat("SFXMusicVolume", 1));
		Assert.True(Shows("UICanvasSettings/toggleOffObject"));
		// Closing and passing the gate again shows the toggle reads its saved state back in the
		// off position.
		Do("click UICanvasSettings/closeButton", "wait 1", "click UICanvasStartMenu/settingsButton");
		Do("hold " + Named() + " 2.5");
		Assert.Contains("soundToggleButton [toggle off]", Seen());
		Assert.False(Shows("UICanvasSettings/toggleOnObject"));
	}

	[Fact]
	public void CreditsScrollAndCloseBackToSettings()
	{
		OpenSettings();
		Do("click UICanvasSettings/creditsButton");
		Assert.False(Shows("UICanvasSettings"));
		var panel = GameObject.Find("UICanvasCredits/contentPanel").transform;
		float y = panel.localPosition.y;
		Do("wait 2");
		// The content panel must rise by more than 40 units within two seconds for the credits to
		// count as scrolling.
		Assert.True(panel.localPosition.y > y + 40);
		Do("click UICanvasCredits/closeButton", "wait 1");
		Assert.False(Shows("UICanvasCredits"));
		Assert.True(Shows("UICanvasSettings"));
	}

	[Fact]
	public void OurSiteHandsTheUrlToTheSystem()
	{
		OpenSettings();
		Do("click UICanvasSettings/ourSiteButton");
		Assert.Contains("http://www.gamestudio.example", Player.OpenedUrls);
	}

	[Fact]
	public void ClearCacheAsksThenDeletesTheCachedConfigAndBundles()
	{
		OpenSettings();
		// The cached config and bundle folder are created after settings open, so only the
		// clear-cache action can remove them.
		File.WriteAllText(Path.Combine(saves, "AppData.json"), "{}");
		Directory.CreateDirectory(Path.Combine(saves, "assetbundles", "101"));
		Do("click UICanvasSettings/clearCacheButton");
		Assert.False(Shows("UICanvasSettings"));
		// Answering no must leave the cache untouched.
		Do("click UIConfirmClearCachePopUp/noButton", "wait 1");
		Assert.True(File.Exists(Path.Combine(saves, "AppData.json")));
		Do("click UICanvasSettings/clearCacheButton", "click UIConfirmClearCachePopUp/yesButton", "wait 1");
		Assert.False(File.Exists(Path.Combine(saves, "AppData.json")));
		Assert.False(Directory.Exists(Path.Combine(saves, "assetbundles")));
		Assert.False(Shows("UIConfirmClearCachePopUp"));
		Assert.True(Shows("UICanvasSettings"));
	}

	[Fact]
	public void RateFromSettingsOpensTheStoreAndKeepsReviewed()
	{
		OpenSettings();
		Do("click UICanvasSettings/rateUSButton", "click UICanvasRatePopUp/rateButton", "wait 1");
		Assert.Contains(UICanvasRatePopUpView.STORE_URL, Player.OpenedUrls);
		Assert.Equal(1, PlayerPrefs.GetInt("reviewed"));
		Assert.False(Shows("UICanvasRatePopUp"));
	}

	/// <summary>
	/// Fills both form fields and presses send; an empty address is typed as an empty string.
	/// </summary>
	static void Send(string email, string message) =>
		Do("type UICanvasEmail/emailText " + email, "type UICanvasEmail/messageText " + message, "click UICanvasEmail/sendButton");

	[Fact]
	public void SupportEmailIsSentAndTheFormClosesToSettings()
	{
		OpenSettings();
		Do("click UICanvasSettings/supportButton", "wait 1");
		Assert.False(Shows("UICanvasSettings"));
		int before = GameServer.Requests.Count;
		Send("parent@mail.example", "The cartoon is great");
		// Single fails unless exactly one send_email request follows the form, so a retry or
		// duplicate send would also fail.
		var sent = GameServer.Requests.Skip(before).Single(r => r.Path == "/admin.app-support.example/api/apps/10/send_email.json");
		// Form values go in the query string percent-encoded, "@" as %40 and spaces as %20.
		Assert.Contains("email=parent%40mail.example", sent.Query);
		Assert.Contains("message=The%20cartoon%20is%20great", sent.Query);
		Assert.Contains("Your message has been sent", Seen());
		Assert.Contains("sendButtonText: Sent", Seen());
		// After two seconds the form closes back to settings.
		Do("wait 2");
		Assert.False(Shows("UICanvasEmail"));
		Assert.True(Shows("UICanvasSettings"));
	}

	[Fact]
	public void FormRefusesBadAddressOrShortMessageAndShowsFailureOffline()
	{
		OpenSettings();
		Do("click UICanvasSettings/supportButton", "wait 1");
		int before = GameServer.Requests.Count;
		// A domain without a dot, a two-letter message and an empty address must all be rejected
		// before any request is made.
		Send("parent@mail", "The cartoon is great");
		Send("parent@mail.example", "Hi");
		Send("", "The cartoon is great");
		Assert.Equal(before, GameServer.Requests.Count);
		Assert.Contains("sendButtonText: Send", Seen());
		GameServer.Stop();
		// With the server stopped, a valid form shows the failure text, and the send button
		// returns three seconds later.
		Send("parent@mail.example", "The cartoon is great");
		Assert.Contains("The message could not be sent.", Seen());
		Assert.Contains("sendButtonText: Not sent", Seen());
		Do("wait 3");
		Assert.True(Shows("UICanvasEmail/sendButton"));
	}

	[Fact]
	public void DebugPairTurnsOnDebugModeAndItsMenu()
	{
		OpenSettings();
		Assert.False(Shows("UICanvasSettings/TestVumarkButton"));
		Do("click UICanvasSettings/supportButton", "wait 1");
		// The debug address and code pair turns on debug mode instead of sending mail.
		Send("DEBUG_EMAIL_PLACEHOLDER", "DEBUG_CODE_PLACEHOLDER");
		Do("click UICanvasEmail/closeButton", "wait 1");
		// The test-vumark button in settings and the debug panel in the games menu both appear
		// only after the pair is sent.
		Assert.True(Shows("UICanvasSettings/TestVumarkButton"));
		Do("click UICanvasSettings/closeButton", "wait 1", "click UICanvasStartMenu/gamesButton", "wait 3",
			"click UICanvasMiniGamesSwitchMenu/showDebugPanel", "wait 1");
		Assert.True(Shows("UIDebug/addCoins"));
	}

	// The saved counts of the items whose keys start with the prefix.
	int Saved(string prefix) => JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Path.Combine(saves, "PlayerPrefs.json")))
		.Where(kv => kv.Key.StartsWith(prefix) && kv.Value.StartsWith("i:")).Sum(kv => int.Parse(kv.Value.Substring(2)));

	[Fact]
	public void DebugMenuCommandsActOnTheGameModels()
	{
		// Seeds one unlocked cell, one finished story and a card lock a day ahead, so lockFields,
		// discardTimers and discardSaves each have a key to remove.
		PlayerPrefs.SetInt("cellUnlocked3", 1);
		PlayerPrefs.SetInt("storystory_power1", 1);
		PlayerPrefs.SetString("cardUnlockDateTime", System.DateTime.Now.AddDays(1).ToString());
		AppLoadCommand.isNormalStart = false;
		Program.Start();
		Do("wait 6", "click UICanvasStartMenuTutorial/nextButton", "click UICanvasStartMenu/gamesButton", "wait 3",
			"click UICanvasBonusPopUp/closeButton", "click UICanvasMiniGamesSwitchMenu/showDebugPanel", "wait 1");
		// After adding coins the saved total is 100, and the scene shows it as amountText.
		Do("click UIDebug/addCoins", "click UIDebug/addSunEnergy");
		Assert.Equal(100, PlayerPrefs.GetInt("TCoinsAmount"));
		Assert.Contains("amountText: 100", Seen());
		Do("click UIDebug/removeSeeds");
		Assert.Equal(0, Saved("seed"));
		Do("click UIDebug/addSeeds", "click UIDebug/addIngredients");
		Assert.Equal(10, Saved("seed"));
		Assert.Equal(10, Saved("ingredient"));
		Do("click UIDebug/removeIngredients");
		Assert.Equal(0, Saved("ingredient"));
		Do("click UIDebug/lockFields");
		Assert.False(PlayerPrefs.HasKey("cellUnlocked3"));
		// Clearing timers removes the card lock but keeps story progress, which only discardSaves
		// removes.
		Do("click UIDebug/discardTimers");
		Assert.False(PlayerPrefs.HasKey("cardUnlockDateTime"));
		Assert.True(PlayerPrefs.HasKey("storystory_power1"));
		Do("click UIDebug/discardSaves");
		Assert.False(PlayerPrefs.HasKey("storystory_power1"));
		Do("click UIDebug/hideDebugPanel", "wait 1");
		Assert.False(Shows("UIDebug"));
	}

	/// <summary>
	/// Scans vumark 1, lets it play for five seconds, then goes back; a successful launch is what
	/// can bring up the rate popup on the start menu.
	/// </summary>
	static void WatchCartoonAndReturn() =>
		Do("click UICanvasStartMenu/scanButton", "wait 2", "vumark 1", "wait 5", "back", "wait 3");

	[Fact]
	public void RatePopUpAfterACartoonKeepsReviewed()
	{
		Program.Start();
		Do("wait 6", "click UICanvasStartMenuTutorial/nextButton");
		WatchCartoonAndReturn();
		Assert.True(Shows("UICanvasStartMenu"));
		Do("click UICanvasRatePopUp/rateButton", "wait 1");
		Assert.Equal(1, PlayerPrefs.GetInt("reviewed"));
		Assert.Contains(UICanvasRatePopUpView.STORE_URL, Player.OpenedUrls);
		Assert.False(Shows("UICanvasRatePopUp"));
	}

	[Fact]
	public void LaterAsksNoMoreThisRun()
	{
		Program.Start();
		Do("wait 6", "click UICanvasStartMenuTutorial/nextButton");
		WatchCartoonAndReturn();
		// "Later" saves nothing, yet the popup stays away for the rest of this run after the
		// second cartoon.
		Do("click UICanvasRatePopUp/laterButton", "wait 1");
		Assert.False(PlayerPrefs.HasKey("reviewed"));
		WatchCartoonAndReturn();
		Assert.True(Shows("UICanvasStartMenu"));
		Assert.False(Shows("UICanvasRatePopUp"));
	}

	[Fact]
	public void ReviewedIsNeverAskedAgain()
	{
		PlayerPrefs.SetInt("reviewed", 1);
		Program.Start();
		Do("wait 6", "click UICanvasStartMenuTutorial/nextButton");
		WatchCartoonAndReturn();
		// The launch still counts as successful; the saved "reviewed" key alone keeps the popup
		// away.
		Assert.True(RateUsModel.animationLaunchWasSuccessful);
		Assert.True(Shows("UICanvasStartMenu"));
		Assert.False(Shows("UICanvasRatePopUp"));
	}

	[Fact]
	public void OtherBooksOpenOverTheMenuAndCloseBackToIt()
	{
		Program.Start();
		Do("wait 6", "click UICanvasStartMenuTutorial/nextButton", "click UICanvasStartMenu/otherBooksButton", "wait 1");
		Assert.True(Shows("UICanvasOtherBooks/closeButton"));
		// Unlike settings, the other-books screen hides the start menu while it is open.
		Assert.False(Shows("UICanvasStartMenu"));
		Do("click UICanvasOtherBooks/closeButton", "wait 1");
		Assert.False(Shows("UICanvasOtherBooks"));
		Assert.True(Shows("UICanvasStartMenu/otherBooksButton"));
	}
}
