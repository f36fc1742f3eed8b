/*
 * Adds the int payload to the sun energy model. It dispatches the buying-success event only when
 * Add reports success, and always refreshes the energy view.
 */
using UnityEngine;
using strange.extensions.command.impl;

public class CookingAddSunEnergyCommand : BaseCommand
{
	[Inject]
	public SunEnergyModel sunEnergyModel {get; private set;}

	public override void Execute()
	{
        int energy = (int)eventData.data;
		if (sunEnergyModel.Add(energy))
        {
			dispatcher.Dispatch(EventGlobal.E_BuyingSuccess);
        }
		dispatcher.Dispatch(EventGlobal.E_UpdateSunEnergyView, sunEnergyModel);
	}
}
