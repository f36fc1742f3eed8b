using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

/// <summary>
/// Only dispatches the sun energy model so its view refreshes.
/// </summary>
public class UpdateSunEnergyModelCommand : BaseCommand
{
	[Inject]
	public SunEnergyModel model { get; private set;}

	public override void Execute()
	{
		dispatcher.Dispatch(EventGlobal.E_UpdateSunEnergyView, model);
	}
}
