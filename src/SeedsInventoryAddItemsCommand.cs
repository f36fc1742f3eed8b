using System.Collections.Generic;
using strange.extensions.command.impl;
using UnityEngine;

/// <summary>
/// Loads the saved seeds inventory, adds the seed list from the payload and refreshes the seeds
/// view. A non-list payload is logged as an error.
/// </summary>
public class SeedsInventoryAddItemsCommand : BaseCommand
{
	[Inject]
	public SeedsInventoryModel inventory { get; private set;}
    
	public override void Execute()
	{
		List<SweetTreeSeed> seeds = eventData.data as List<SweetTreeSeed>;
		if(seeds == null)
		{
			Debug.LogError("SeedsInventoryAddItemsCommand data is null");	
		}
		
		inventory.LoadData();
		inventory.Add(seeds);
		dispatcher.Dispatch(EventGlobal.E_SeedsInventoryUpdateView, inventory);
	}
}
