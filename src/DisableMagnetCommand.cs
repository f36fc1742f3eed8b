/*
 * Clears the static MagnetActive flag, passes the injected magnet model to SaveLoadModel, and
 * logs.
 */
using UnityEngine;

public class DisableMagnetCommand : BaseCommand
{	
	public DisableMagnetCommand()
	{
	}

	[Inject]
	public MagnetModel magnetmodel { get; set; }

	public override void Execute()
	{
		MagnetModel.MagnetActive = false;

		MagnetModel.SaveLoadModel(magnetmodel);
		Log.Write("DisableMagnetCommand");
	}
}
