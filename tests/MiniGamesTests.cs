/*
 * Checks the mini-games hub and the growing-trees screen, and the models behind them: seed
 * planting, tree stages, cell and chest prices, chest drops, coins and sun energy. UI tests write
 * PlayerPrefs and then let OpenHub start the program. Model tests build models directly or fetch
 * them from the first context's injection binder, so Program.Start must have run before Model is
 * called. Saved times are written by Ago relative to DateTime.Now, and the models read them back
 * to work out elapsed time, stage or reset.
 */
using System;
using System.Linq;
using System.Reflection;
using strange.extensions.context.impl;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MiniGamesTests : GameTest
{
	/// <summary>
	/// Slot0 clicks the first seed slot, and Confirm accepts a coin purchase pop-up.
	/// </summary>
	const string Hub = "UICanvasMiniGamesSwitchMenu/", Trees = "UICanvasGrowingTreesScreen/", Chest = Trees + "chestContainer/UIChest/",
		Slot0 = "click " + Trees + "inventoryContainer/UISeedsInventory/slots0", Confirm = "click UIZalvolioCoinsBuyPopUp/confirmButton";

	// Marks the start menu and trees tutorials and the seeds gift as done, and the given keys.
	static void Done(params string[] keys)
	{
		foreach (var key in keys.Concat(new[] { "UICanvasStartMenuTutorial", "UICanvasTreesTutorial", "seedsStartGift" }))
			PlayerPrefs.SetInt(key, 0);
	}

	/// <summary>
	/// Stores now minus the given seconds, formatted by DateTime.ToString in the current culture;
	/// for this reason the culture test sets the culture before anything is saved.
	/// </summary>
	static void Ago(string key, double seconds) => PlayerPrefs.SetString(key, DateTime.Now.AddSeconds(-seconds).ToString());

	/// <summary>
	/// Resolves the instance held by the running game's injection binder, so it needs a started
	/// program.
	/// </summary>
	static T Model<T>() => ((MainContextRoot)Context.firstContext).injectionBinder.GetInstance<T>();

	// The model counts regeneration from its own kept time; this moves that time back.
	static void Rewind(SunEnergyModel model, double minutes) =>
		typeof(SunEnergyModel).GetField("amountSaveDateTime", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(model, DateTime.Now.AddMinutes(-minutes));

	[Fact]
	public void HubShowsWidgetsTreesAndTheFirstGiftSwapsTabsAndCountsPlayTimeUntilExit()
	{
		// Only the start-menu tutorial is marked, so the trees tutorial and the seed gift appear
		// on the first hub visit.
		PlayerPrefs.SetInt("UICanvasStartMenuTutorial", 0);
		OpenHub();
		string seen = Seen();
		Assert.Contains("UISunEnergy\n      amountText: ", seen);
		Assert.Contains("UIZalvolioCoins\n      coinsText: 0", seen);
		Assert.Contains("UICanvasTreesTutorial", seen);
		Assert.Contains("itemsText: Apple seed x1\nNut seed x1", seen);
		Assert.DoesNotContain("popUpUnlockButton", seen);
		// One of the two gifted kinds is stored as seedsweetTreeSeeds2 = 1.
		Assert.Equal(1, PlayerPrefs.GetInt("seedsweetTreeSeeds2"));
		Do("click UICanvasBonusPopUp/closeButton", "click " + Hub + "CookingButton", "wait 2");
		Assert.Contains("UICanvasCookingScreen", Seen());
		Assert.DoesNotContain("UICanvasGrowingTreesScreen", Seen());
		Do("click " + Hub + "HeroButton", "wait 2");
		Assert.Contains("UIHeroicStoriesScreen", Seen());
		Assert.DoesNotContain("UICanvasCookingScreen", Seen());
		Do("click " + Hub + "TreesButton", "wait 2");
		Assert.Contains("UICanvasGrowingTreesScreen", Seen());
		Assert.DoesNotContain("UIHeroicStoriesScreen", Seen());
		// Sixty waited units in the hub add 1 to gameTime; the same wait after exit adds nothing.
		Do("wait 60");
		Assert.Equal(1, PlayerPrefs.GetInt("gameTime"));
		Do("click " + Hub + "exitButton", "wait 3");
		seen = Seen();
		Assert.Contains("gamesButton", seen);
		Assert.DoesNotContain("UICanvasMiniGamesSwitchMenu", seen);
		Assert.DoesNotContain("UICanvasGrowingTreesScreen", seen);
		Do("wait 60");
		Assert.Equal(1, PlayerPrefs.GetInt("gameTime"));
	}

	[Fact]
	public void SeedIsPlantedInTheSelectedCellAndTheGrowingTreeShowsItsTime()
	{
		Done();
		PlayerPrefs.SetInt("seedsweetTreeSeeds2", 2);
		// Selecting cell 1 before the seed slot decides where the seed goes, so cell 0 stays
		// empty.
		OpenHub("click " + Trees + "cellButtons1");
		Assert.Contains("counts0: 2", Seen());
		Do(Slot0);
		string seen = Seen();
		Assert.Contains("counts0: 1", seen);
		Assert.Contains("sprout(Clone)", seen);
		Assert.Equal("sweetTreeSeeds2", PlayerPrefs.GetString("plantedTree1"));
		Assert.False(PlayerPrefs.HasKey("plantedTree0"));
		Assert.Equal(1, PlayerPrefs.GetInt("seedsweetTreeSeeds2"));
		// Clicking a growing cell shows its remaining time, which here starts with 01:.
		Assert.Contains("itemCountText: 01:", Do("click " + Trees + "cellButtons1", "screen"));
	}

	[Fact]
	public void TreeGrownWhileAwayIsHarvestedTwiceThenDiesAndIsCleared()
	{
		// The cooking tutorial and gift are marked too, so the ingredient inventory counted below
		// starts without the cooking gift.
		Done("UICanvasCookingTutorial", "cookingStartGift");
		PlayerPrefs.SetString("plantedTree0", "sweetTreeSeeds1");
		// Planted 60 s ago with two crops left, the first harvest adds 3 ingredients and sets
		// cookAttention. Once the time is moved to 30 s ago, leaving and coming back shows the
		// cell as fruitful again, and the last crop adds 3 more and leaves a dead tree.
		PlayerPrefs.SetInt("FruitfulsLeft0", 2);
		Ago("plantedDateTime0", 60);
		OpenHub();
		Assert.Contains("fruitful(Clone)", Seen());
		Do("click " + Trees + "cellButtons0");
		string seen = Seen();
		Assert.Contains("itemCountText: +", seen);
		Assert.Contains("tree(Clone)", seen);
		Assert.DoesNotContain("fruitful(Clone)", seen);
		Assert.Equal(3, Model<IngredientsInventoryModel>().Slots.Sum(s => s.Count));
		Assert.True(PlayerPrefs.HasKey("cookAttention"));
		Ago("plantedDateTime0", 30);
		Do("click " + Hub + "CookingButton", "wait 2", "click " + Hub + "TreesButton", "wait 2");
		Assert.Contains("fruitful(Clone)", Seen());
		Do("click " + Trees + "cellButtons0");
		Assert.Contains("dead(Clone)", Seen());
		Assert.Equal(6, Model<IngredientsInventoryModel>().Slots.Sum(s => s.Count));
		// Clicking the dead tree clears the cell and empties its plantedTree0 value.
		Do("click " + Trees + "cellButtons0");
		Assert.DoesNotContain("dead(Clone)", Seen());
		Assert.Equal("", PlayerPrefs.GetString("plantedTree0"));
	}

	[Fact]
	public void SavedTreesComeBackHarvestedOrDeadAndTheDeadOneClears()
	{
		Done();
		for (int id = 0; id < 2; id++)
		{
			PlayerPrefs.SetString("plantedTree" + id, "sweetTreeSeeds1");
			// Cell 0 gets 1 crop left and cell 1 gets 0. At 5 s old, a tree with a crop left shows
			// as tree and one with none shows as dead, and neither shows as a sprout.
			PlayerPrefs.SetInt("FruitfulsLeft" + id, 1 - id);
			Ago("plantedDateTime" + id, 5);
		}
		OpenHub();
		string seen = Seen();
		Assert.Contains("tree(Clone)", seen);
		Assert.Contains("dead(Clone)", seen);
		Assert.DoesNotContain("sprout(Clone)", seen);
		Do("click " + Trees + "cellButtons1");
		Assert.DoesNotContain("dead(Clone)", Seen());
		Assert.Equal("", PlayerPrefs.GetString("plantedTree1"));
	}

	[Fact]
	public void SeedArrowsPageThroughMoreKindsThanTheFiveSlotsAndAKindUsedUpBringsTheFirstBack()
	{
		const string Seeds = Trees + "inventoryContainer/UISeedsInventory/";
		Done();
		// Kind i gets i seeds, so six kinds must share five slots; one next click shows kinds 2 to
		// 6, with counts 2 and 6.
		for (int i = 1; i <= 6; i++)
			PlayerPrefs.SetInt("seedsweetTreeSeeds" + i, i);
		OpenHub("click " + Seeds + "nextButton");
		string seen = Seen();
		Assert.Contains("counts0: 2", seen);
		Assert.Contains("counts4: 6", seen);
		Assert.False(GameObject.Find(Seeds + "nextButton").GetComponent<Button>().interactable);
		Assert.True(GameObject.Find(Seeds + "previousButton").GetComponent<Button>().interactable);
		// Two plantings from slot 0 use up kind 2's two seeds. Five kinds remain, so the view
		// returns to kind 1 and previous is off.
		Do("click " + Trees + "cellButtons0", Slot0, "click " + Trees + "cellButtons1", Slot0);
		seen = Seen();
		Assert.Contains("counts0: 1", seen);
		Assert.Contains("counts4: 6", seen);
		Assert.False(GameObject.Find(Seeds + "previousButton").GetComponent<Button>().interactable);
	}

	[Fact]
	public void LockedCellIsBoughtForItsCoinPriceOrTheMissingCoinsAreShown()
	{
		Done();
		// With 7 coins, cell 3 costs 5 and leaves 2. Cell 4 then costs 10, and the not-enough
		// pop-up's coinsText shows the 8 that are missing.
		PlayerPrefs.SetInt("TCoinsAmount", 7);
		PlayerPrefs.SetInt("seedsweetTreeSeeds1", 1);
		OpenHub("click " + Trees + "cellButtons3");
		Assert.Contains("UIZalvolioCoinsBuyPopUp\n  priceText: 5", Seen());
		Do(Confirm, "wait 1");
		Assert.Contains("coinsText: 2", Seen());
		Assert.Equal(1, PlayerPrefs.GetInt("cellUnlocked3"));
		Do("click " + Trees + "cellButtons3", Slot0);
		Assert.Equal("sweetTreeSeeds1", PlayerPrefs.GetString("plantedTree3"));
		Do("click " + Trees + "cellButtons4");
		string seen = Seen();
		Assert.DoesNotContain("UIZalvolioCoinsBuyPopUp", seen);
		Assert.Contains("UIZalvolioCoinsNotEnoughPopUp", seen);
		Assert.Contains("coinsText: 8", seen);
		Assert.Equal(2, PlayerPrefs.GetInt("TCoinsAmount"));
		Assert.False(PlayerPrefs.HasKey("cellUnlocked4"));
	}

	[Fact]
	public void ChestOpensForSunEnergyWithThreeKindsOfSeedsAndIsUpgradedWithCoins()
	{
		Done();
		// 60 energy saved just now, and 30 coins. The first opening costs 25 energy, leaving 35,
		// and raises the price to 50. That is above what is left, so the second press shows the
		// not-enough pop-up and counts no opening.
		PlayerPrefs.SetInt("SunEnergy", 60);
		Ago("SunEnergySaveDateTime", 0);
		PlayerPrefs.SetInt("TCoinsAmount", 30);
		OpenHub();
		Assert.Contains("priceText: 25", Seen());
		Do("click " + Chest + "openButton");
		string seen = Seen();
		Assert.Contains("amountText: 35", seen);
		Assert.Contains("priceText: 50", seen);
		// The reset countdown starts at the first opening and runs for a day.
		Assert.Contains("timeText: 23h 59m", seen);
		Assert.True(GameObject.Find("UICanvasBonusPopUp/itemsText").GetComponent<Text>().text.Split('\n').Length >= 3);
		var seeds = Model<SeedsInventoryModel>().Slots;
		Assert.True(seeds.Count >= 3);
		// Summing seed counts over every inventory kind gives the drop size, 6 to 10, since no
		// seeds were owned before.
		Assert.InRange(seeds.Sum(s => PlayerPrefs.GetInt("seed" + s.Item.ID)), 6, 10);
		Do("click UICanvasBonusPopUp/closeButton", "wait 1", "click " + Chest + "openButton");
		Assert.Contains("UISunEnergyNotEnoughPopUp", Seen());
		Assert.Equal(35, PlayerPrefs.GetInt("SunEnergy"));
		Assert.Equal(1, PlayerPrefs.GetInt("chestOpeningCount"));
		// The level-0 upgrade costs all 30 coins; at level 1 the next upgrade price shown is 50.
		Do("click UISunEnergyNotEnoughPopUp/closeButton", "wait 1", "click " + Chest + "upgradeButton");
		Assert.Contains("UIZalvolioCoinsBuyPopUp\n  priceText: 30", Seen());
		Do(Confirm, "wait 2");
		seen = Seen();
		Assert.Contains("chestLevels1", seen);
		Assert.Contains("price: 50", seen);
		Assert.Equal(1, PlayerPrefs.GetInt("chestLevel"));
		Assert.Equal(0, PlayerPrefs.GetInt("TCoinsAmount"));
	}

	[Fact]
	public void SunEnergyRegeneratesInTheHubAndIsShown()
	{
		Done();
		PlayerPrefs.SetInt("SunEnergy", 10);
		OpenHub();
		Assert.Contains("amountText: 10", Seen());
		// Moving the kept time 3 minutes back and waiting 5 units raises 10 to 28, and the new
		// amount is saved.
		Rewind(Model<SunEnergyModel>(), 3);
		Do("wait 5");
		Assert.Contains("amountText: 28", Seen());
		Assert.Equal(28, PlayerPrefs.GetInt("SunEnergy"));
	}

	[Fact]
	public void TreeStagesFollowTheSeedTimesAndLaterCropsTakeOnlyTheTreeTime()
	{
		Program.Start();
		var seeds = Model<SweetTreePrototypeManager>();
		// Writes the seed, the crops left and the plant's age, then builds a fresh cell that reads
		// them.
		Func<int, double, int, SweetTreeCellStatus> stage = (id, age, left) =>
		{
			PlayerPrefs.SetString("plantedTree" + id, "sweetTreeSeeds1");
			PlayerPrefs.SetInt("FruitfulsLeft" + id, left);
			Ago("plantedDateTime" + id, age);
			return new SweetTreeCell(id, seeds).status;
		};
		// With two crops left, the stages are sprout at 5 s, plant at 15 s, tree at 25 s and
		// fruitful at 45 s; with one crop left, 25 s already gives fruit.
		Assert.Equal(SweetTreeCellStatus.Sprout, stage(0, 5, 2));
		Assert.Equal(SweetTreeCellStatus.Plant, stage(0, 15, 2));
		Assert.Equal(SweetTreeCellStatus.Fruitful, stage(0, 45, 2));
		Assert.Equal(SweetTreeCellStatus.Tree, stage(0, 25, 2));
		Assert.Equal(SweetTreeCellStatus.Fruitful, stage(0, 25, 1));
		// Cell 3 stays locked at any age until cellUnlocked3 is set.
		Assert.Equal(SweetTreeCellStatus.Locked, stage(3, 45, 2));
		PlayerPrefs.SetInt("cellUnlocked3", 1);
		Assert.Equal(SweetTreeCellStatus.Fruitful, stage(3, 45, 2));
	}

	[Fact]
	public void EachCellBoughtRaisesThePriceOfTheNextByFive()
	{
		Program.Start();
		var field = Model<SweetTreeField>();
		field.LoadData();
		var prices = new int[9];
		// Cells 0 to 2 start unlocked. Buying 3 to 11 in order reads prices 5 to 45, and a reload
		// then counts 12 unlocked cells.
		for (int id = 3; id < 12; id++)
		{
			prices[id - 3] = field.UnlockingPrice;
			Assert.True(field.UnlockCell(id));
		}
		Assert.Equal(new[] { 5, 10, 15, 20, 25, 30, 35, 40, 45 }, prices);
		// Unlocking a cell already bought returns false.
		Assert.False(field.UnlockCell(3));
		field.LoadData();
		Assert.Equal(12, field.UnlockedCells);
	}

	[Fact]
	public void ChestPriceRisesPerOpeningToAHundredAndResetsADayAfterTheFirstAndUpgradesStopAtLevelTwo()
	{
		// Writes the opening count and the time of the first opening before the model reads them.
		Func<int, double, ChestModel> chest = (count, hours) =>
		{
			PlayerPrefs.SetInt("chestOpeningCount", count);
			Ago("openingDateTime", hours * 3600);
			return new ChestModel();
		};
		// The price is 25 × (openings + 1), capped at 100: 0 openings give 25, while 3 and 6 both
		// give 100.
		Assert.Equal(new[] { 25, 50, 75, 100, 100 }, new[] { 0, 1, 2, 3, 6 }.Select(n => chest(n, 1).Price));
		Assert.Equal(100, chest(3, 23.9).Price);
		// Past 24 hours the price returns to 25 and the stored count is reset to 0.
		Assert.Equal(25, chest(3, 24.1).Price);
		Assert.Equal(0, PlayerPrefs.GetInt("chestOpeningCount"));
		// From level 1 the upgrade costs 50; two calls stop at level 2, where the price is 0 and
		// no upgrade is possible.
		PlayerPrefs.SetInt("chestLevel", 1);
		var model = new ChestModel();
		Assert.Equal(50, model.UpgradePrice);
		model.UpgradeChest();
		model.UpgradeChest();
		Assert.Equal(2, model.ChestLevelInt);
		Assert.Equal(0, model.UpgradePrice);
		Assert.False(model.IsAbleToUpgrade);
	}

	[Fact]
	public void ChestAndPlantTimesSavedUnderOneDeviceCultureAreReadUnderAnother()
	{
		// Saving under en-US writes dates in that culture's format. Reading under de-DE must still
		// give a reset about a day ahead, a plant time within 10 s and the saved energy.
		SavedUnderOneCultureReadUnderAnother(() =>
		{
			Done();
			PlayerPrefs.SetInt("SunEnergy", 60);
			PlayerPrefs.SetInt("seedsweetTreeSeeds1", 1);
			OpenHub("click " + Chest + "openButton", "click UICanvasBonusPopUp/closeButton", "wait 1", "click " + Trees + "cellButtons0", Slot0);
			Assert.Equal("sweetTreeSeeds1", PlayerPrefs.GetString("plantedTree0"));
		}, () =>
		{
			Assert.InRange(new ChestModel().TimeToResetChestPrice, DateTime.Now.AddHours(23.9), DateTime.Now.AddDays(1));
			Assert.InRange(new SweetTreeCell(0, Model<SweetTreePrototypeManager>()).TimeToNextState, 0f, 10f);
			Assert.Equal(PlayerPrefs.GetInt("SunEnergy"), new SunEnergyModel().Amount);
		});
	}

	[Fact]
	public void ChestDropsAreWeightedBySeedChancePlusChestLevelWithAtLeastThreeKinds()
	{
		Program.Start();
		var seeds = Model<SweetTreePrototypeManager>();
		// 400000 draws per level keep each observed frequency within 0.004 of its share of the
		// weights.
		const int draws = 400000;
		foreach (int level in new[] { 0, 2 })
		{
			var counts = Enumerable.Range(0, draws).Select(i => seeds.GetRandom(level)).GroupBy(s => s).ToDictionary(g => g.Key, g => g.Count());
			// Each seed weighs DropChance + level, so level 2 adds 2 to every weight and flattens
			// the shares.
			int sum = seeds.All().Sum(s => s.DropChance + level);
			foreach (var seed in seeds.All())
				Assert.InRange((double)counts[seed] / draws - (double)(seed.DropChance + level) / sum, -0.004, 0.004);
		}
		var chest = Model<ChestModel>();
		for (int i = 0; i < 50; i++)
		{
			// Each of 50 openings drops 6 to 10 seeds of at least three kinds.
			var drop = chest.OpenChest();
			Assert.InRange(drop.Count, 6, 10);
			Assert.True(drop.Distinct().Count() >= 3);
		}
	}

	[Fact]
	public void SunEnergyDecaysToFiftyWhileAwayRegeneratesToFiftyInGameAndStaysWithinRange()
	{
		// Writes the amount and the save time, then constructs the model, which reads both.
		Func<int, double, SunEnergyModel> energy = (amount, hours) =>
		{
			PlayerPrefs.SetInt("SunEnergy", amount);
			Ago("SunEnergySaveDateTime", hours * 3600);
			return new SunEnergyModel();
		};
		// 80 loses 12 over 4 hours and stops at 50 after 20 hours; 30 is already below 50, so time
		// away leaves it as it is.
		Assert.Equal(68, energy(80, 4).Amount);
		Assert.Equal(50, energy(80, 20).Amount);
		Assert.Equal(30, energy(30, 20).Amount);
		// Ten minutes of play raise 10 only as far as 50, and leave 70 at 70.
		var low = energy(10, 0);
		Rewind(low, 10);
		Assert.Equal(50, low.Amount);
		var high = energy(70, 0);
		Rewind(high, 10);
		Assert.Equal(70, high.Amount);
		// Spending 71 out of 70 fails and changes nothing; adding 50 to 70 stops at 100.
		Assert.False(high.Add(-71));
		Assert.Equal(70, high.Amount);
		Assert.True(high.Add(50));
		Assert.Equal(100, high.Amount);
	}
}
