using System.Collections.Generic;
using strange.extensions.command.impl;
using UnityEngine;

/// <summary>
/// Plants the seed from the chosen slot into the tree field. On success it plays a sound, removes
/// the seed from the seeds inventory and refreshes both views.
/// </summary>
public class PlantSeedCommand : BaseCommand
{
    [Inject]
    public SweetTreeField field { get; private set; }

    [Inject]
    public SeedsInventoryModel inventory { get; private set;}
    
    public override void Execute()
    {
        int slotIndex = (int)eventData.data;
        SweetTreeSeed seed = inventory.Get(slotIndex).Item;

        // The seed leaves the inventory only when planting succeeded.
        if (field.TryPlantSeed(seed))
        {
			SFXManager.PlaySFX("tree_off", null);
  			inventory.Remove(seed);
            dispatcher.Dispatch(EventGlobal.E_SeedsInventoryUpdateView, inventory);
            dispatcher.Dispatch(EventGlobal.E_GrowingTreesUpdateView,field);
        }
    }
}
