using strange.extensions.command.impl;
using UnityEngine;

/// <summary>
/// Adds a non-negative coin amount from the int payload to the coins model and refreshes the coins
/// view. A coin sound plays first, even when the amount is rejected.
/// </summary>
public class ZalvolioCoinsAddCommand : BaseCommand
{
	[Inject]
	public ZalvolioCoinsModel zalvolioCoinsModel {get; private set;}

	public override void Execute()
	{
		// Random.Range with int bounds excludes the upper one, so the sound is coins1 or coins2.
		SFXManager.PlaySFX("coins" + Random.Range(1,3), null); 

		int add = (int)eventData.data;
		// Negative amounts are refused here; spending goes through the buy command.
		if(add < 0)
		{
			Log.Error("ZalvolioCoinsAddCommand: use buy command to remove coins");
			return;
		}

		zalvolioCoinsModel.AddCoins(add);
		dispatcher.Dispatch(EventGlobal.E_UpdateZalvolioCoinsView, zalvolioCoinsModel);
	}
}
