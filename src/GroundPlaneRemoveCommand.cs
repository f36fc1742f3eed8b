/*
 * Destroys the GroundPlane object found by name, or logs an error when none exists.
 */
using UnityEngine;

public class GroundPlaneRemoveCommand : BaseCommand
{
    public GroundPlaneRemoveCommand()
	{
	}

	public override void Execute()
	{
        GameObject GroundPlaneGameObject = GameObject.Find("GroundPlane");
        if (GroundPlaneGameObject == null)
        {
            Log.Error ("GameObject.Find GroundPlane == NULL");
        }
        else
        {
			// Destroy takes effect at the end of the frame, so a Find in the same frame can still
			// see the object.
			Object.Destroy(GroundPlaneGameObject);
			GroundPlaneGameObject = null;
        }
	}
}
