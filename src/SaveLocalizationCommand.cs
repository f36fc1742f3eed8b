/*
 * Logs a start message, retains the command, and releases it again at once inside
 * Savelocalization.
 */
using UnityEngine;

public class SaveLocalizationCommand : BaseCommand
{
	public SaveLocalizationCommand()
	{
	}

	public override void Execute()
	{
		Log.Write("SaveLocalizationStart");
		Retain();
		Savelocalization();
	}

	void Savelocalization()
	{
		Release();
	}
}
