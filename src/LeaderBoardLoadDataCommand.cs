/*
 * Prepares the leaderboard's data. Three models load their data first. Then one callback, built
 * once, is handed through OnUpdateData to nine injected models. Each time that callback is
 * invoked, it dispatches E_UpdateLeaderBoard without data, whichever model raised it.
 */
using UnityEngine.Events;

/// <summary>
/// Loads what the leaderboard counts read, and makes every change of a counted model dispatch
/// E_UpdateLeaderBoard.
/// </summary>
public class LeaderBoardLoadDataCommand : BaseCommand
{
	[Inject] public AppDataModel appDataModel { get; set; }
	[Inject] public ChestModel chestModel { get; set; }
	[Inject] public CookModel cookModel { get; set; }
	[Inject] public HeroicStories heroicStories { get; set; }
	[Inject] public MiniGameTimerModel timerModel { get; set; }
	[Inject] public RecipeBookModel recipeBook { get; set; }
	[Inject] public SunEnergyModel sunEnergy { get; set; }
	[Inject] public SweetTreeField field { get; set; }
	[Inject] public ZalvolioAdviceService zalvolioAdvice { get; set; }

	public override void Execute()
	{
		// Only the recipe book, the stories and the field load here; the other six models are only
		// given the callback.
		recipeBook.LoadRecipes();
		heroicStories.LoadData();
		field.LoadData();

		UnityAction update = () => dispatcher.Dispatch(EventGlobal.E_UpdateLeaderBoard);
		appDataModel.OnUpdateData(update);
		chestModel.OnUpdateData(update);
		cookModel.OnUpdateData(update);
		heroicStories.OnUpdateData(update);
		timerModel.OnUpdateData(update);
		recipeBook.OnUpdateData(update);
		sunEnergy.OnUpdateData(update);
		field.OnUpdateData(update);
		zalvolioAdvice.OnUpdateData(update);
	}
}
