using UnityEngine;

public class ARContentRemoveCommand : BaseCommand 
{
	public ARContentRemoveCommand(){}

	public override void Execute() 
	{	
		// Destroy takes effect at the end of the frame, so Find may still return it this frame.
		Object Anim_object = GameObject.Find("ARContent");
		if(!Anim_object)
		{
			Log.Error("GameObject.Find ARContent == NULL");
		}
		else
		{
			Object.Destroy(Anim_object);
			Anim_object = null;
		}
	}
}
