using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

/// <summary>
/// Execute has an empty body, so running this command changes nothing.
/// </summary>
public class UpdateRecipeViewByInventoryCommand : BaseCommand
{
    [Inject]
    public IngredientsInventoryModel inventory { get; private set; }

    public override void Execute()
    {
    }
}
