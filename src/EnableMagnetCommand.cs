/*
 * Sets the static MagnetActive flag, passes the injected magnet model to SaveLoadModel, and logs.
 */
using UnityEngine;

public class EnableMagnetCommand : BaseCommand
{
	public EnableMagnetCommand()
	{
	}
	[Inject]
	public MagnetModel magnetmodel { get; set; }
	public override void Execute()
	{
		MagnetModel.MagnetActive = true;

		MagnetModel.SaveLoadModel(magnetmodel);
		Log.Write("EnableMagnetCommand End");
	}
}
