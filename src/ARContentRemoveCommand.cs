/*
 * Destroys the first active object named ARContent, or logs an error when none exists; Destroy
 * takes effect at the end of the frame.
 */
using UnityEngine;

public class ARContentRemoveCommand : BaseCommand 
{
	public ARContentRemoveCommand(){}

	public override void Execute() 
	{	
		Object arContent = GameObject.Find("ARContent");
		if(!arContent)
		{
			Log.Error("GameObject.Find ARContent == NULL");
		}
		else
		{
			Object.Destroy(arContent);
			arContent = null;
		}
	}
}
