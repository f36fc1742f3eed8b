using strange.extensions.command.impl;
using UnityEngine;

/// <summary>
/// Only checks that the payload is a ZalvolioCoinsModel.
/// </summary>
public class ZalvolioCoinsUpdateViewCommand: BaseCommand
{
	public override void Execute()
	{
		if(eventData.data is ZalvolioCoinsModel == false)
		{
            Debug.LogError("ZalvolioCoinsUpdateViewCommand: eventData.data is not ZalvolioCoinsModel");
		}
	}
}
