/*
 * Debug reset of the tree field. It deletes the saved unlocked-cell and planted-tree keys for
 * indices 0 to CELLS_COUNT-1, reloads the field from the cleared prefs, and dispatches a view
 * update.
 */
using UnityEngine;

public class DebugLockFieldsCommand : BaseCommand
{    
    [Inject]
    public SweetTreeField field { get; private set; }

	public override void Execute()
    {        
        for (int i = 0; i < SweetTreeField.CELLS_COUNT; i++)
        {
            PlayerPrefs.DeleteKey("cellUnlocked" + i);
            PlayerPrefs.DeleteKey("plantedTree" + i);
        }
        field.LoadData();
        
        dispatcher.Dispatch(EventGlobal.E_GrowingTreesUpdateView, field);
    }    
}
