/*
 * Turns a finished sweet into sun energy: it dispatches the sweet's Energy, clears the result and
 * refreshes the cooking view. It does nothing when no sweet is ready.
 */
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class CookingFeedZalvolioCommand : BaseCommand
{
	[Inject]
	public CookModel cookModel {get; private set;}
	
	public override void Execute()
	{
		Sweet result = cookModel.ResultSweet;
		if(result != null)
		{
			dispatcher.Dispatch(EventGlobal.E_AddSunEnergy, result.Energy);
			cookModel.RemoveResultSweet();
			dispatcher.Dispatch(EventGlobal.E_UpdateCookingView, cookModel);
		}
	}
}
