/*
 * Copies progress counters from the injected models into the leaderboard model's fields in one
 * pass, then logs the resulting score. Each field is overwritten rather than accumulated, so
 * running the command again simply refreshes the snapshot.
 */
using UnityEngine;
using strange.extensions.command.impl;


public class ConstructAndSaveLeaderBoardDataCommand : BaseCommand
{
	[Inject]
	public LeaderBoardModel model {get;private set;}

	[Inject]
	public HeroicStories heroicStories { get; private set; }

	[Inject]
	public ChestModel chestModel {get; private set;}

	[Inject]
	public SweetTreeField field { get; private set; }

	[Inject]
	public RecipeBookModel recipeBook { get; private set; }

	[Inject]
	public MiniGameTimerModel timerModel { get; private set; }

	[Inject]
	public ZalvolioAdviceService zalvolioAdvice { get; private set; }

	[Inject]
	public SweetTreePrototypeManager sweetTreePrototypes { get; private set; }

	[Inject]
	public SunEnergyModel sunEnergy { get; private set; }

	[Inject]
	public CookModel cookModel { get; private set; }

	[Inject]
	public AppDataModel appDataModel { get; private set; }

    public override void Execute()
    {
		model.g0_q = heroicStories.DoneStories;

		model.g1_c = chestModel.ChestLevelInt;
		// Only cells unlocked beyond the starting set count here. For example, 7 unlocked cells
		// with a starting count of 4 gives 3.
		model.g1_g = field.UnlockedCells - SweetTreeField.START_UNLOCKED_CELLS_COUNT;
		model.g1_t = sweetTreePrototypes.GrowedTreesCount();

		model.g2_e = sunEnergy.TotalAmountGainedByZalvolio;
		// Each unlocked cook type adds one, so the value is 0, 1 or 2.
		model.g2_m = (cookModel.BakeUnlocked ? 1 : 0) + (cookModel.GlazeUnlocked ? 1 : 0);
		model.g2_r = recipeBook.UnlockedRecipesCount;

		model.g3_k = zalvolioAdvice.TotalZalvolioCaches;

		model.mult = appDataModel.GetOpenVumarksList().Count;
		model.time = timerModel.TotalTimeInMinutes;

		// The score is read only after every field above has been assigned.
		Log.Write("update leaderboard score " + model.ZalvolioScore);
	}
}
