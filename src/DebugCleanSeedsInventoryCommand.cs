/*
 * Deletes each seed's PlayerPrefs key, "seed" plus ID rather than FullID, then calls LoadData and
 * sends the seeds view update.
 */
using UnityEngine;

public class DebugCleanSeedsInventoryCommand : BaseCommand
{
	public DebugCleanSeedsInventoryCommand(){}

	[Inject]public SeedsInventoryModel inventory { get; private set; }
	[Inject]public SweetTreePrototypeManager seeds { get; private set; }

	public override void Execute() 
	{ 
		foreach(var seed in seeds.All())
		{
			PlayerPrefs.DeleteKey("seed"+seed.ID);
		}
		inventory.LoadData();
		dispatcher.Dispatch(EventGlobal.E_SeedsInventoryUpdateView,inventory);

	}
}
