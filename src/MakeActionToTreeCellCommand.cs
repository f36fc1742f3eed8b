using System.Collections.Generic;
using strange.extensions.command.impl;
using UnityEngine;

/// <summary>
/// Handles a tap on a tree cell. A locked cell opens the unlock pop-up with the current price. A
/// ripe cell is harvested into the inventory and shown as gathered. Any other cell plays a switch
/// sound. The field's own cell action runs in every case.
/// </summary>
public class MakeActionToTreeCellCommand : BaseCommand
{
    [Inject]
    public SweetTreeField field { get; private set;}

    [Inject]
    public IngredientsPrototypeManager ingredients {get; private set;}
    
    public override void Execute()
    {
        int cellId = (int)eventData.data;

        bool isAnyAction = true;

        if (field.GetCellStatus(cellId) == SweetTreeCellStatus.Locked)
        {
            isAnyAction = false;
            dispatcher.Dispatch(EventGlobal.E_UnlockCellPopUpShow,field.UnlockingPrice);
        }

        // Harvested ingredients go to the inventory and to the gathered-items display through two
        // separate events.
        if (field[cellId].ReadyToHarvest)
        {
            isAnyAction = false;
            SFXManager.PlaySFX("tree_collecting", null);
            List<Ingredient> ingridients = field[cellId].Harvest(ingredients);

            dispatcher.Dispatch(EventGlobal.E_InventoryAddIngredients, ingridients);
            dispatcher.Dispatch(EventGlobal.E_ShowGatheredIngredients,ingridients);
        }

        // The switch sound plays only when the cell was neither locked nor ready to harvest.
        if(isAnyAction)
        {
            SFXManager.PlaySFX("switch_cell", null);
        }

        field.MakeActionToCell(cellId);
    }
}
