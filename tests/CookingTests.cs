/*
 * Checks the cooking screen reached from the mini-games hub: its first gift, placing ingredients
 * into two slots, cooking, unlocking recipes, buying modes with coins, feeding sweets to the sun
 * and the recipe book. Setup writes PlayerPrefs before OpenCooking starts the program. Own and
 * Prefs mark tutorials and gifts done so a test lands straight on the screen. Inventory slots are
 * addressed by index, and the traces below show the kinds filling them in ID order.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CookingTests : GameTest
{
	/// <summary>
	/// Inv ends at slots, so a test appends the index: Inv + "0" clicks the first inventory slot.
	/// </summary>
	const string Cook = "UICanvasCookingScreen/", Inv = "click " + Cook + "inventoryViewParent/UIIngredientsInventory/slots";

	/// <summary>
	/// The stored 0 is not what the checks look at; tutorials, gifts and unlocked sweets are tested
	/// with HasKey, so writing the key is what counts.
	/// </summary>
	static void Prefs(params string[] keys)
	{
		foreach (var key in keys)
			PlayerPrefs.SetInt(key, 0);
	}

	// Owns one of each ingredient (FullIDs) and has had the cooking tutorial and gift.
	static void Own(params string[] ingredients)
	{
		Prefs("UICanvasCookingTutorial", "cookingStartGift");
		foreach (var id in ingredients)
			PlayerPrefs.SetInt("ingredient" + id, 1);
	}

	static void OpenCooking(params string[] then)
	{
		// Marks the start-menu and trees tutorials and the seeds gift as done before start; the
		// then steps run only after the cooking tab has opened.
		Prefs("UICanvasStartMenuTutorial", "UICanvasTreesTutorial", "seedsStartGift");
		Program.Start();
		Do("wait 6", "click UICanvasStartMenu/gamesButton", "wait 3", "click UICanvasMiniGamesSwitchMenu/CookingButton", "wait 2");
		Do(then);
	}

	static bool Interactable(string path) => GameObject.Find(path).GetComponent<Button>().interactable;

	[Fact]
	public void FirstVisitShowsTheTutorialAndGivesStrawberryAndMilkOnce()
	{
		OpenCooking();
		string seen = Seen();
		Assert.Contains("UICanvasCookingTutorial", seen);
		Assert.Contains("itemsText: Strawberry x1\nMilk x1", seen);
		// counts2 with no value shows the third slot is empty after the two-item gift.
		Assert.Contains("counts0: 1\n      counts1: 1\n      counts2\n", seen);
		Assert.Equal(1, PlayerPrefs.GetInt("ingredientingredients1"));
		Assert.Equal(1, PlayerPrefs.GetInt("ingredientingredients6"));
		Do("click UICanvasCookingTutorial/nextButton");
		// The tutorial is still shown after one next, so it has a second page.
		Assert.True(Shows("UICanvasCookingTutorial"));
		Do("click UICanvasCookingTutorial/nextButton", "click UICanvasBonusPopUp/closeButton", "wait 1");
		// The texture is kept so it can be compared after leaving and coming back.
		var zalvolio = GameObject.Find(Cook + "zalvolioImage").GetComponent<RawImage>().texture;
		Do("click UICanvasMiniGamesSwitchMenu/TreesButton", "wait 2", "click UICanvasMiniGamesSwitchMenu/CookingButton", "wait 2");
		// == null uses Unity's overloaded equality, which is true for a destroyed object;
		// Assert.Null would still see the C# reference as set.
		Assert.True(zalvolio == null);
		seen = Seen();
		Assert.DoesNotContain("UICanvasCookingTutorial", seen);
		Assert.DoesNotContain("UICanvasBonusPopUp", seen);
		// On the second visit the counts are still 1 each, so the gift is given only once.
		Assert.Contains("counts0: 1\n      counts1: 1\n      counts2\n", seen);
	}

	[Fact]
	public void CookingANewRecipeGivesItsSweetUnlocksItAndOpensTheBook()
	{
		Own("ingredients1", "ingredients6");
		// Fills both slots, then empties the first by clicking it. With one slot empty the cook
		// button stays off, and clicking slot 0 again puts ingredients1 back.
		OpenCooking(Inv + "0", Inv + "1", "click " + Cook + "firstSlotButton");
		Assert.False(Shows(Cook + "firstIngredientParent/ingredients1"));
		Assert.False(Interactable(Cook + "cookButton"));
		Do(Inv + "0");
		Assert.True(Shows(Cook + "firstIngredientParent/ingredients1"));
		Assert.True(Shows(Cook + "secondIngredientParent/ingredients6"));
		// Before a recipe is known, its result reads ?.
		Assert.Contains("resultSweetText: ?", Seen());
		// After five waited units the sweet is named and 1 of 4 recipes is counted. The pop-up
		// shows energy 10 and Mixing, and ingredients1 drops to 0, so slot 0's count disappears.
		Do("click " + Cook + "cookButton", "wait 5");
		string seen = Seen();
		Assert.Contains("resultSweetText: Strawberry milkshake", seen);
		Assert.Contains("unlockedRecipesCounterText: 1/4", seen);
		Assert.Contains("sweetNameText: Strawberry milkshake\n  energyText: 10\n  cookTypeText: Mixing", seen);
		Assert.DoesNotContain("counts0: 1", seen);
		Assert.Equal(0, PlayerPrefs.GetInt("ingredientingredients1"));
		// The sweets1 key marks the recipe as unlocked; other tests write it beforehand so they
		// start with the recipe known.
		Assert.True(PlayerPrefs.HasKey("sweets1"));
		Do("click UIUnlockedRecipePopUp/okButton", "wait 2");
		Assert.True(Shows("UIRecipeBook/gridMix/UIRecipe/recipeGO"));
		// The second tutorial shows only once the book is closed.
		Assert.False(Shows("UICanvasCookingTutorial2"));
		Do("click UIRecipeBook/closeButton", "wait 2");
		Assert.False(Shows("UIRecipeBook"));
		Assert.True(Shows("UICanvasCookingTutorial2"));
	}

	[Fact]
	public void BakingIsBoughtForFiftyCoinsAndGlazingNeedsMoreThanIsLeft()
	{
		Own();
		// With 60 coins, baking's 50 leaves 10. That is below glazing's price, so the second buy
		// shows the not-enough pop-up and charges nothing.
		PlayerPrefs.SetInt("TCoinsAmount", 60);
		OpenCooking("click " + Cook + "switchBakingButton", "wait 1");
		Assert.Contains("UIZalvolioCoinsBuyPopUp\n  priceText: 50", Seen());
		Do("click UIZalvolioCoinsBuyPopUp/confirmButton", "wait 2");
		Assert.Equal(10, PlayerPrefs.GetInt("TCoinsAmount"));
		Assert.True(PlayerPrefs.HasKey("BakeUnlocked"));
		Assert.False(Shows(Cook + "bakePrice"));
		Assert.False(Interactable(Cook + "switchBakingButton"));
		Do("click " + Cook + "switchGlazingButton", "wait 1");
		Assert.Contains("UIZalvolioCoinsNotEnoughPopUp", Seen());
		Assert.False(Shows("UIZalvolioCoinsBuyPopUp"));
		Assert.False(PlayerPrefs.HasKey("GlazeUnlocked"));
		Assert.Equal(10, PlayerPrefs.GetInt("TCoinsAmount"));
		Assert.True(Shows(Cook + "glazePrice"));
	}

	[Fact]
	public void FeedingGivesTheSweetsEnergyToTheSunAndClearsTheResult()
	{
		// The slots hold ingredients1, ingredients2 and ingredients6 in that order, so slots 0 and
		// 2 make the milkshake and slot 1 is ingredients2.
		Prefs("sweets1");
		Own("ingredients1", "ingredients6", "ingredients2");
		// After cooking, clicking slot 1 does not put ingredients2 into the first slot; the
		// CookedFirstIngredient key is set at that point, and feeding removes it.
		OpenCooking(Inv + "0", Inv + "2", "click " + Cook + "cookButton", "wait 5", Inv + "1");
		Assert.False(Shows(Cook + "firstIngredientParent/ingredients2"));
		Assert.True(PlayerPrefs.HasKey("CookedFirstIngredient"));
		// Feeding adds the sweet's 10 energy: the amount and the floating score both read 10,
		// SunEnergy holds 10, and the result area falls back to its recipe book child.
		Do("click " + Cook + "feedButton");
		string seen = Seen();
		Assert.Contains("amountText: 10", seen);
		Assert.Contains("Score(Clone)\n      text: 10", seen);
		Assert.Contains("resultSweetParent\n    recipe book", seen);
		Assert.False(Shows(Cook + "feedButton"));
		Assert.Equal(10, PlayerPrefs.GetInt("SunEnergy"));
		Assert.False(PlayerPrefs.HasKey("CookedFirstIngredient"));
	}

	[Fact]
	public void TheBookShowsCardsPerModeAndUseFillsTheSlots()
	{
		Prefs("sweets1");
		Own("ingredients1", "ingredients6");
		OpenCooking("click " + Cook + "recipeBookButton", "wait 2");
		string seen = Seen();
		Assert.Contains("gridMix\n    UIRecipe\n      recipeGO\n        useRecipeButton [button]\n      sweetNameText: Strawberry milkshake\n      energyText: 10", seen);
		// Splitting on a word gives one more piece than it has occurrences, so Length - 1 counts
		// them: three locked cards, and one open card with one use button.
		Assert.Equal(3, seen.Split("lockerGO").Length - 1);
		Assert.Equal(1, seen.Split("recipeGO").Length - 1);
		Assert.Equal(1, seen.Split("useRecipeButton").Length - 1);
		Assert.Equal(2, GameObject.Find("UIRecipeBook/gridMix").transform.childCount);
		Assert.Equal(1, GameObject.Find("UIRecipeBook/gridGlaze").transform.childCount);
		// Using a recipe closes the book, puts both of its ingredients into their slots and shows
		// the known result.
		Do("click UIRecipeBook/gridMix/UIRecipe/recipeGO/useRecipeButton", "wait 2");
		Assert.False(Shows("UIRecipeBook"));
		Assert.True(Shows(Cook + "firstIngredientParent/ingredients1"));
		Assert.True(Shows(Cook + "secondIngredientParent/ingredients6"));
		Assert.Contains("resultSweetText: Strawberry milkshake", Seen());
	}

	[Fact]
	public void RecipeMatchesWhicheverSlotHoldsWhichIngredient()
	{
		// Slot 1 holds ingredients6 and slot 0 holds ingredients1, so clicking 1 then 0 puts them
		// into the slots in reverse.
		Own("ingredients1", "ingredients6");
		OpenCooking(Inv + "1", Inv + "0");
		Assert.True(Shows(Cook + "firstIngredientParent/ingredients6"));
		Do("click " + Cook + "cookButton", "wait 5");
		Assert.Contains("resultSweetText: Strawberry milkshake", Seen());
		Assert.True(PlayerPrefs.HasKey("sweets1"));
	}

	[Fact]
	public void ABaseIngredientIsNotTakenTwiceEvenWithAnotherTaste()
	{
		// ingredients1tastes1 shares the base ingredients1, so the second click leaves the second
		// slot empty and the cook button stays off.
		Own("ingredients1", "ingredients1tastes1");
		OpenCooking(Inv + "0", Inv + "1");
		Assert.True(Shows(Cook + "firstIngredientParent/ingredients1"));
		Assert.Equal(0, GameObject.Find(Cook + "secondIngredientParent").transform.childCount);
		Assert.False(Interactable(Cook + "cookButton"));
	}

	[Fact]
	public void KindsCookedAwayFromAPagedInventoryBringTheFirstOnesBackIntoView()
	{
		const string Ingredients = Cook + "inventoryViewParent/UIIngredientsInventory/";
		Own("ingredients1", "ingredients2", "ingredients3", "ingredients4", "ingredients5", "ingredients6", "ingredients6tastes1");
		// Seven kinds overflow five slots. Two next clicks shift the view by two, so slot 0 holds
		// ingredients3 and slot 1 ingredients4. Cooking uses both up and leaves five kinds, which
		// fit, so previous is off and counts4 shows 1.
		OpenCooking("click " + Ingredients + "nextButton", "click " + Ingredients + "nextButton", Inv + "0", Inv + "1", "click " + Cook + "cookButton", "wait 5");
		Assert.Equal(0, PlayerPrefs.GetInt("ingredientingredients3"));
		Assert.Contains("counts4: 1", Seen());
		Assert.False(Interactable(Ingredients + "previousButton"));
	}

	[Fact]
	public void NoMatchingRecipeGivesThePlainSweetWithoutUnlocking()
	{
		// ingredients2 with ingredients4 matches no recipe: the plain sweet is made and the
		// ingredients are used, nothing unlocks, and feeding it gives 5 energy.
		Own("ingredients2", "ingredients4");
		OpenCooking(Inv + "0", Inv + "1", "click " + Cook + "cookButton", "wait 5");
		string seen = Seen();
		Assert.Contains("resultSweetText: Something sweet", seen);
		Assert.Contains("resultSweetParent\n    smth_sweet", seen);
		Assert.Contains("unlockedRecipesCounterText: 0/4", seen);
		Assert.DoesNotContain("UIUnlockedRecipePopUp", seen);
		Assert.Equal(0, PlayerPrefs.GetInt("ingredientingredients2"));
		Do("click " + Cook + "feedButton");
		Assert.Contains("amountText: 5", Seen());
	}
}
