/*
 * Lets the chest model update its own state, then dispatches E_UpdateChestView with that model so
 * views can redraw.
 */
using UnityEngine;

public class ChestModelUpdateCommand : BaseCommand
{
    public ChestModelUpdateCommand()
    {
	}

    [Inject]
    public ChestModel chestModel { get; private set; }

    public override void Execute()
	{
        chestModel.Update();

        dispatcher.Dispatch(EventGlobal.E_UpdateChestView, chestModel);
    }
}
