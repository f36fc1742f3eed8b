/*
 * Only checks that the payload is a CookModel and logs an error otherwise.
 */
using strange.extensions.command.impl;
using UnityEngine;

public class CookingUpdateCookViewCommand : BaseCommand
{
	public override void Execute()
	{
		if(!(eventData.data is CookModel))
		{
			Debug.LogError("CookingUpdateCookViewCommand: eventData.data is not CookModel");
			return;
		}
	}
}
