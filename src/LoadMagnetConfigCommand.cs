/*
 * Loads the magnet model through MagnetModel.LoadMagnetModel, assigns it to this command's
 * magnetmodel property, and logs.
 */
using UnityEngine;

public class LoadMagnetConfigCommand : BaseCommand
{
	public LoadMagnetConfigCommand()
	{
	}

	[Inject]
	public MagnetModel magnetmodel { get; set; }

	public override void Execute()
	{
		magnetmodel = MagnetModel.LoadMagnetModel();

		Log.Write("LoadMagnetConfigCommand");
	}
}
