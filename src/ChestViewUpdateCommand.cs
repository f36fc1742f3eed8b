/*
 * Checks that the event payload is a ChestModel and logs an error otherwise. It does nothing else
 * with the payload.
 */
using UnityEngine;

public class ChestViewUpdateCommand : BaseCommand
{
    public ChestViewUpdateCommand()
    {
	}

    public override void Execute()
    {
        if (!(eventData.data is ChestModel))
        {
            Debug.LogError("ChestViewUpdateCommand eventData.data is not ChestModel");
        }        
    }
}
