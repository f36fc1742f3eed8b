using strange.extensions.command.impl;
using UnityEngine;

/// <summary>
/// Only checks that the payload is a SunEnergyModel and logs an error otherwise.
/// </summary>
public class SunEnergyUpdateViewCommand : BaseCommand
{
	public override void Execute()
	{
		if(eventData.data is SunEnergyModel == false)
		{
			Debug.LogError("SunEnergyUpdateViewCommand: eventData.data is not SunEnergyModel");
		}
	}
}
