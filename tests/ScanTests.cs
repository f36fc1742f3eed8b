/*
 * Drives the game through scripted input to check what scanning a vumark does: downloading,
 * caching and placing cartoons, granting a game bonus, keeping to the opening schedule, and
 * recovering when the content server fails. Tests seed PlayerPrefs or files in the saves folder
 * where they need to, start the program, and send Do commands such as waits, clicks and vumark
 * sightings. They then check the visible scene through Seen, along with saved prefs, cached files
 * and the server's request log. Opened fakes an opening history, and BundleRequests counts the
 * bundle downloads made since the test object was built.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScanTests : GameTest
{
	/// <summary>
	/// Path prefix of bundle requests on the game server; BundleRequests appends the resource id
	/// and "/bundle_android.json", so id 101 becomes
	/// ".../resource_records/101/bundle_android.json".
	/// </summary>
	const string Bundles = "/content.example/api/apps/10/resources/25/resource_records/";

	/// <summary>
	/// Waits out the loading screen, then enters scanning from the start menu; the tests assume the
	/// HUD is up after the final two-second wait.
	/// </summary>
	static void StartToHud()
	{
		Program.Start();
		Do("wait 6", "click UICanvasStartMenu/scanButton", "wait 2");
	}

	/// <summary>
	/// Request count taken as the test object is built; BundleRequests skips that many entries so
	/// downloads from earlier tests don't count.
	/// </summary>
	readonly int known = GameServer.Requests.Count;

	/// <summary>
	/// Counts only exact path matches, so requests for other ids or the config never add to the
	/// total.
	/// </summary>
	int BundleRequests(int id) => GameServer.Requests.Skip(known).Count(r => r.Path == Bundles + id + "/bundle_android.json");

	/// <summary>
	/// GameObject.Find returns null for a missing object, so this throws instead of returning empty
	/// text.
	/// </summary>
	static string TextOf(string path) => GameObject.Find(path).GetComponent<Text>().text;

	/// <summary>
	/// Slot i stores vumark number i + 1, so Opened(5, 3) fills OpenAnimation_0..4 with 1..5 and
	/// sets the last opening three days back; with count 0 only the time moves.
	/// </summary>
	static void Opened(int count, double daysAgo)
	{
		for (int i = 0; i < count; i++)
			PlayerPrefs.SetInt("OpenAnimation_" + i, i + 1);
		// The time is stored as the DateTime.ToBinary value in text form, the format this test
		// expects the game to read back.
		PlayerPrefs.SetString("LastAnimationOpenTime", DateTime.UtcNow.AddDays(-daysAgo).ToBinary().ToString());
	}

	[Fact]
	public void ANewCartoonIsDownloadedCachedAndPlacedThenRescanShowsAlreadyOpen()
	{
		StartToHud();
		Do("vumark 3", "wait 1");
		// Carriage returns are stripped so the newline-plus-indent match works with either line
		// ending.
		Assert.Contains("ARContent\n    Cartoon1", Seen().Replace("\r", ""));
		Assert.Equal(1, BundleRequests(101));
		Assert.True(File.Exists(Path.Combine(saves, "assetbundles/101/assets")));
		// The first opening slot records the number of the scanned vumark, here 3.
		Assert.Equal(3, PlayerPrefs.GetInt("OpenAnimation_0"));
		// The wait lets the cartoon finish before the marker is lost and seen again; the request
		// count staying at 1 shows the second sighting needs no download.
		Do("wait 8", "vumark lost", "vumark 3", "wait 1");
		Assert.Contains("UICanvasCartoonAlreadyOpenPopUp", Seen());
		Assert.Equal(1, BundleRequests(101));
	}

	[Fact]
	public void OfflineANewCartoonShowsConnectionLostAndAnOpenedOneLoadsFromTheCache()
	{
		StartToHud();
		// Vumark 3 is opened and cached while the server is still up, so only vumark 4 is new once
		// it stops.
		Do("vumark 3", "wait 8", "vumark lost");
		GameServer.Stop();
		Do("vumark 4", "wait 1");
		Assert.Contains("UICanvasConnectionLostPopUp", Seen());
		// A failed first opening must not take slot 1.
		Assert.False(PlayerPrefs.HasKey("OpenAnimation_1"));
		Assert.DoesNotContain("Cartoon1", Seen());
		// The already-open popup's watch button must replay vumark 3 from the cached bundle, with
		// the server still stopped.
		Do("click UICanvasConnectionLostPopUp/closeButton", "vumark lost", "vumark 3", "wait 1", "click UICanvasCartoonAlreadyOpenPopUp/watchButton", "wait 1");
		Assert.Contains("Cartoon1", Seen());
	}

	[Fact]
	public void AGameVumarkGivesItsBonusOnceAddedToTheSavedItems()
	{
		// Puts 50 in each of six seed keys and six ingredient keys, a baseline of 12 × 50 = 600
		// before the bonus.
		for (int i = 1; i <= 6; i++)
		{
			PlayerPrefs.SetInt("seedsweetTreeSeeds" + i, 50);
			PlayerPrefs.SetInt("ingredientingredients" + i, 50);
		}
		StartToHud();
		Do("vumark 25", "wait 2");
		Assert.Equal("10", TextOf("UICanvasBonusPopUp/coinsText"));
		// Adds up the " xN" counts in the popup text, so "x2 … x3" gives 5.
		int listed = Regex.Matches(TextOf("UICanvasBonusPopUp/itemsText"), @" x(\d+)").Sum(m => int.Parse(m.Groups[1].Value));
		var injector = ((MainContextRoot)strange.extensions.context.impl.Context.firstContext).injectionBinder;
		// Sums the saved count behind every inventory slot, so the total must equal the 600
		// baseline plus the listed bonus.
		int saved = injector.GetInstance<IngredientsInventoryModel>().Slots.Sum(s => PlayerPrefs.GetInt("ingredient" + s.Item.FullID))
			+ injector.GetInstance<SeedsInventoryModel>().Slots.Sum(s => PlayerPrefs.GetInt("seed" + s.Item.ID));
		Assert.Equal(12 * 50 + listed, saved);
		Assert.Equal(10, PlayerPrefs.GetInt("TCoinsAmount"));
		// The game vumark is recorded under its own key with the vumark number as the value.
		Assert.Equal(25, PlayerPrefs.GetInt("OpenGameVumark_20"));
		Do("click UICanvasBonusPopUp/closeButton", "wait 1", "vumark lost", "vumark 25", "wait 2");
		Assert.Contains("UICanvasVumarkAlreadyOpenPopUp", Seen());
		Assert.DoesNotContain("UICanvasBonusPopUp", Seen());
		Assert.Equal(10, PlayerPrefs.GetInt("TCoinsAmount"));
		// Game vumarks must never fetch cartoon bundle 101.
		Assert.Equal(0, BundleRequests(101));
	}

	[Fact]
	public void TheMapReplaysOpenedCartoonsCountsDownOnTheNextAndSendsLockedTilesToFindTheirVumark()
	{
		Opened(5, 3);
		Program.Start();
		Do("wait 6", "click UICanvasStartMenu/mapButton", "wait 2");
		Assert.Equal("Cartoon 5", TextOf("UICanvasMap/tiles/tile4/nameHolderObject/nameText"));
		Assert.Null(GameObject.Find("UICanvasMap/tiles/tile5/nameHolderObject"));
		var minutes = new Func<int>(() =>
		{
			// Captures days, hours and minutes from the lock text, and the line below converts
			// them to minutes: "3 дн. 23 ч 10 мин" gives 3·1440 + 23·60 + 10 = 5710.
			var m = Regex.Match(TextOf("UICanvasMap/tiles/tile5/lockObject"), @"(\d+) дн\.\s+(\d+)\D+(\d+)");
			return int.Parse(m.Groups[1].Value) * 1440 + int.Parse(m.Groups[2].Value) * 60 + int.Parse(m.Groups[3].Value);
		});
		int before = minutes();
		// Five cartoons with the last one opened three days ago leave just under four days before
		// the sixth, so the countdown must fall between 5700 and 5760 minutes.
		Assert.InRange(before, 3 * 1440 + 1380, 4 * 1440);
		Do("wait 180");
		// After 180 seconds the countdown must drop by three minutes, give or take one for minute
		// rounding.
		Assert.InRange(minutes(), before - 4, before - 2);
		Do("click UICanvasMap/tiles/tile5");
		Assert.Contains("UICanvasFindVumarkPopUp", Seen());
		// Back from the map must return to the start menu rather than to a previous scan.
		Do("click UICanvasFindVumarkPopUp/closeButton", "back", "wait 1");
		Assert.Contains("UICanvasStartMenu", Seen());
		Assert.DoesNotContain("UICanvasMap", Seen());
		// Tile 1 is the second opened cartoon, so replaying it from the map shows Cartoon2 in the
		// HUD.
		Do("click UICanvasStartMenu/mapButton", "wait 2", "click UICanvasMap/tiles/tile1", "wait 2");
		Assert.Contains("UICanvasHUD", Seen());
		Assert.Contains("Cartoon2", Seen());
	}

	[Fact]
	public void ClearingTheCacheDeletesConfigAndBundlesSoTheNextLoadDownloadsAgain()
	{
		StartToHud();
		Do("vumark 3", "wait 8", "click UICanvasHUD/backButton", "wait 2", "click UICanvasStartMenu/settingsButton", "wait 1");
		// Finds which of the three gate words appears in the scene and holds that picture,
		// lower-cased, to pass the gate.
		Do("hold " + Regex.Match(Seen(), "SUN|STAR|MOON").Value.ToLower() + " 3", "wait 1");
		Do("click UICanvasSettings/clearCacheButton", "wait 1", "click UIConfirmClearCachePopUp/yesButton", "wait 2");
		Assert.False(File.Exists(Path.Combine(saves, "AppData.json")));
		Assert.False(Directory.Exists(Path.Combine(saves, "assetbundles")));
		Do("click UICanvasSettings/closeButton", "wait 2", "click UICanvasStartMenu/mapButton", "wait 2", "click UICanvasMap/tiles/tile0", "wait 2");
		Assert.Contains("Cartoon1", Seen());
		// The second request for bundle 101 proves the cleared cache forced a fresh download.
		Assert.Equal(2, BundleRequests(101));
	}

	[Fact]
	public void CartoonsPlayInOpeningOrderTheFirstFiveFreeThenAWeekApart()
	{
		// Four cartoons opened a day ago; the fifth still opens at once, which shows the weekly
		// gap starts only after five.
		Opened(4, 1);
		StartToHud();
		Do("vumark 17", "wait 1");
		Assert.Contains("Cartoon5", Seen());
		Do("wait 8", "vumark lost", "vumark 18", "wait 1");
		// With the fifth just opened, the next cartoon is seven days away, and vumark 18 opens
		// nothing.
		Assert.Contains("07 дн.", TextOf("UITimeToNextAnimationPopUp/timeText"));
		Assert.False(PlayerPrefs.HasKey("OpenAnimation_5"));
		// A count of 0 writes no slots and only moves the last opening eight days back, past the
		// week.
		Opened(0, 8);
		Do("click UITimeToNextAnimationPopUp/closeButton", "wait 1", "vumark lost", "vumark 18", "wait 1");
		Assert.Contains("Cartoon6", Seen());
		Assert.Equal(18, PlayerPrefs.GetInt("OpenAnimation_5"));
	}

	[Fact]
	public void AVersionBumpDeletesTheCachedBundle()
	{
		// Cached config with bundle 101 at version 0 and bundle 102 at version 1; after the start
		// reads the served config, only 101's cached file is expected to be gone.
		File.WriteAllText(Path.Combine(saves, "AppData.json"), "{\"effects\":[{\"id\":101,\"version\":0,\"number\":0},{\"id\":102,\"version\":1,\"number\":1}],\"settings\":[{}]}");
		foreach (var id in new[] { 101, 102 })
		{
			Directory.CreateDirectory(Path.Combine(saves, "assetbundles/" + id));
			File.WriteAllText(Path.Combine(saves, "assetbundles/" + id + "/assets"), "# Cartoon");
		}
		Program.Start();
		Do("wait 6");
		Assert.False(File.Exists(Path.Combine(saves, "assetbundles/101/assets")));
		Assert.True(File.Exists(Path.Combine(saves, "assetbundles/102/assets")));
	}

	[Fact]
	public void AFailingBundleIsTriedFiveTimesThenConnectionLostShows()
	{
		string file = GameServer.Content + Bundles + "101/bundle_android.json";
		// Renaming the served bundle makes every request for it fail until the finally block puts
		// it back for later tests.
		File.Move(file, file + ".off");
		try
		{
			StartToHud();
			Do("vumark 3", "wait 2");
			// Five requests in total means the first try plus four retries before the popup.
			Assert.Equal(5, BundleRequests(101));
			Assert.Contains("UICanvasConnectionLostPopUp", Seen());
		}
		finally
		{
			File.Move(file + ".off", file);
		}
	}

	[Fact]
	public void OfflineWithoutACachedConfigTheLoadGivesUpAndScanningResumes()
	{
		// Vumark 1 is marked as opened a month ago, so scanning it later goes straight to the
		// already-open popup.
		Opened(1, 30);
		GameServer.Stop();
		Program.Start();
		// With the server down and no cached config, the cartoon load from tile 0 must give up
		// within three seconds and raise no second popup.
		Do("wait 6", "click UICanvasConnectionLostPopUp/closeButton", "wait 1", "click UICanvasStartMenu/mapButton", "wait 2", "click UICanvasMap/tiles/tile0", "wait 3");
		Assert.DoesNotContain("UICanvasConnectionLostPopUp", Seen());
		Do("vumark 1", "wait 1");
		Assert.Contains("UICanvasCartoonAlreadyOpenPopUp", Seen());
	}

	[Fact]
	public void OnlineWithAFailingConfigTheLoadGivesUpAndScanningResumes()
	{
		// Path of the served app config; renaming it makes the config request fail while the
		// server keeps running.
		string file = GameServer.Content + "/content.example/api/apps/10.json";
		File.Move(file, file + ".off");
		try
		{
			Opened(1, 30);
			Program.Start();
			Do("wait 6", "click UICanvasConnectionLostPopUp/closeButton", "wait 1", "click UICanvasStartMenu/mapButton", "wait 2", "click UICanvasMap/tiles/tile0", "wait 3");
			// Unlike the offline case, a second connection-lost popup appears here and has to be
			// closed before scanning.
			Do("click UICanvasConnectionLostPopUp/closeButton", "vumark 1", "wait 1");
			Assert.Contains("UICanvasCartoonAlreadyOpenPopUp", Seen());
		}
		finally
		{
			File.Move(file + ".off", file);
		}
	}
}
