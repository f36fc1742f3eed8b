/*
 * Destroys the object named Magnet, or logs an error when none is found.
 */
using UnityEngine;

public class MagnetRemoveCommand : BaseCommand
{
    public MagnetRemoveCommand()
	{
	}

	public override void Execute()
	{
        GameObject MagnetGameObject = GameObject.Find("Magnet");
        if (MagnetGameObject == null)
        {
			Log.Error("GameObject.Find Magnet == NULL");
        }                              
        else
        {
            // Destroy takes effect at the end of the frame, so the object can still be found
            // during the current frame.
            Object.Destroy(MagnetGameObject);
            MagnetGameObject = null;
        }
	}
}
