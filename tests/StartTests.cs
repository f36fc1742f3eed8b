/*
 * Checks start-up: the loading screen, the first download and caching of the app config, and use
 * of the cached config when offline. It also covers the under-construction popup, the start-menu
 * tutorial and greeting, and the back button's exit popup. Tests preset PlayerPrefs or the saves
 * folder, call Program.Start, advance time with Do and inspect Seen, PlayerPrefs, the cached
 * AppData.json and the server's request log. Scene checks use "UICanvasStartMenu\n" so that the
 * tutorial canvas, whose name starts the same way, does not match.
 */
using System.IO;
using StandIn;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	/// <summary>
	/// Config template; replacing UC with "true" or "false" yields a JSON boolean for the
	/// under-construction flag.
	/// </summary>
	const string Config = "{\"effects\":[{\"id\":101,\"version\":1}],\"settings\":[{\"isunderconstruction\":UC}]}";

	[Fact]
	public void FirstStartShowsLoadingThenStartMenuWithItsTutorialOnce()
	{
		Program.Start();
		string seen = Seen();
		// AR objects and the loading screen exist right after Start, before any wait.
		Assert.Contains("ARCamera", seen);
		Assert.Contains("ARVuMarkTargets", seen);
		Assert.Contains("UICanvasLoadingScreen", seen);
		Do("wait 6");
		seen = Seen();
		Assert.DoesNotContain("UICanvasLoadingScreen", seen);
		Assert.DoesNotContain("UICanvasConnectionLostPopUp", seen);
		Assert.Contains("UICanvasStartMenu\n", seen);
		Assert.Contains("UICanvasStartMenuTutorial", seen);
		Assert.Contains(GameServer.Requests, r => r.Path == "/content.example/api/apps/10.json");
		// The downloaded config is written to the saves folder, so later offline starts can use
		// it.
		Assert.Contains("Cartoon 1", File.ReadAllText(Path.Combine(saves, "AppData.json")));
		Do("click UICanvasStartMenuTutorial/nextButton");
		Assert.DoesNotContain("UICanvasStartMenuTutorial", Seen());
		// Closing the tutorial saves its key, and the key's presence keeps the tutorial from
		// showing again.
		Assert.True(PlayerPrefs.HasKey("UICanvasStartMenuTutorial"));
	}

	[Fact]
	public void OfflineStartUsesTheCachedConfigAndSaysTheConnectionIsLost()
	{
		File.WriteAllText(Path.Combine(saves, "AppData.json"), Config.Replace("UC", "false"));
		GameServer.Stop();
		Program.Start();
		// A cached config brings up the menu within one second without the loading screen, and the
		// connection-lost popup appears over it.
		Do("wait 1");
		string seen = Seen();
		Assert.DoesNotContain("UICanvasLoadingScreen", seen);
		Assert.Contains("UICanvasStartMenu\n", seen);
		Assert.Contains("UICanvasConnectionLostPopUp", seen);
		Do("click UICanvasConnectionLostPopUp/closeButton", "wait 1");
		Assert.DoesNotContain("UICanvasConnectionLostPopUp", Seen());
	}

	[Fact]
	public void ServedConfigUnderConstructionShowsItsPopUp()
	{
		// Serves a config with the flag set from a folder under saves; Content is switched only
		// around Program.Start and restored in finally, even if Start throws.
		string served = GameServer.Content, apps = Path.Combine(saves, "content", "content.example", "api", "apps");
		Directory.CreateDirectory(apps);
		File.WriteAllText(Path.Combine(apps, "10.json"), Config.Replace("UC", "true"));
		GameServer.Content = Path.Combine(saves, "content");
		try
		{
			Program.Start();
		}
		finally
		{
			GameServer.Content = served;
		}
		Do("wait 2");
		Assert.Contains("UICanvasAppIsUnderConstractionPopUp", Seen());
		Assert.Contains("UICanvasStartMenu\n", Seen());
	}

	[Fact]
	public void LaterStartShowsNoTutorialAndPlaysTheGreetingThatHidesItself()
	{
		PlayerPrefs.SetInt("UICanvasStartMenuTutorial", 0);
		PlayerPrefs.SetInt("showZalvolioHiAnimation", 0);
		Program.Start();
		Do("wait 1");
		string seen = Seen();
		Assert.DoesNotContain("UICanvasStartMenuTutorial", seen);
		Assert.Contains("ZalvolioHiAnimation", seen);
		// The idle character line, matched with its indent, is absent while the greeting plays,
		// and the greeting's key is removed on the first show.
		Assert.DoesNotContain("  zalvolio\n", seen);
		Assert.False(PlayerPrefs.HasKey("showZalvolioHiAnimation"));
		Do("wait 4");
		seen = Seen();
		Assert.DoesNotContain("ZalvolioHiAnimation", seen);
		Assert.Contains("  zalvolio\n", seen);
	}

	[Fact]
	public void HelpOkClearsTheTutorialKeysSoTheTutorialShowsAgain()
	{
		PlayerPrefs.SetInt("UICanvasStartMenuTutorial", 0);
		PlayerPrefs.SetInt("UICanvasHUDTutorial", 0);
		Program.Start();
		Do("wait 2", "click UICanvasStartMenu/helpButton");
		Assert.Contains("UICanvasHelpPopUp", Seen());
		Assert.DoesNotContain("UICanvasStartMenu\n", Seen());
		Do("click UICanvasHelpPopUp/okButton", "wait 1");
		string seen = Seen();
		Assert.DoesNotContain("UICanvasHelpPopUp", seen);
		Assert.Contains("UICanvasStartMenu\n", seen);
		Assert.Contains("UICanvasStartMenuTutorial", seen);
		// The HUD tutorial key is deleted too, not just the menu tutorial's.
		Assert.False(PlayerPrefs.HasKey("UICanvasHUDTutorial"));
	}

	[Fact]
	public void BackOnTheStartMenuAsksToExitNoClosesYesQuits()
	{
		PlayerPrefs.SetInt("UICanvasStartMenuTutorial", 0);
		Program.Start();
		Do("wait 2", "back");
		Assert.Contains("UICanvasAndroidExitPopUp", Seen());
		Do("click UICanvasAndroidExitPopUp/noButton", "wait 1");
		Assert.DoesNotContain("UICanvasAndroidExitPopUp", Seen());
		Assert.False(Player.QuitRequested);
		Do("back", "click UICanvasAndroidExitPopUp/yesButton");
		Assert.True(Player.QuitRequested);
	}

	[Fact]
	public void BackGoesToTheTutorialOrGateOverTheMenuNotToTheMenu()
	{
		Program.Start();
		// Back on a first start closes the tutorial without asking to exit.
		Do("wait 6", "back", "wait 1");
		Assert.DoesNotContain("UICanvasStartMenuTutorial", Seen());
		Assert.DoesNotContain("UICanvasAndroidExitPopUp", Seen());
		// Back on the parent gate closes it and returns to the menu, again without the exit popup.
		Do("click UICanvasStartMenu/settingsButton", "back", "wait 1");
		string seen = Seen();
		Assert.DoesNotContain("UICanvasParentGate", seen);
		Assert.DoesNotContain("UICanvasAndroidExitPopUp", seen);
		Assert.Contains("UICanvasStartMenu\n", seen);
	}

	[Fact]
	public void ACorruptCachedConfigIsReplacedByTheDownload()
	{
		// Truncated JSON in the cache must not stop the start; the download overwrites it.
		File.WriteAllText(Path.Combine(saves, "AppData.json"), "{\"effects\":[{\"id\":101,");
		Program.Start();
		Do("wait 6");
		Assert.Contains("Cartoon 1", File.ReadAllText(Path.Combine(saves, "AppData.json")));
	}
}
