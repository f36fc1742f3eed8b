/*
 * Connects the VuMark manager to the context. LoadView registers two callbacks, and RemoveView
 * unregisters the same method groups, so each load must be matched by one remove. A detection
 * stores the target as current in the model and dispatches two events. A loss moves the target to
 * LastVuMarkTarget, clears the current one and dispatches E_VumarkLost.
 */
using Vuforia;

/// <summary>
/// Turns the VuMark manager's callbacks into events: a detected VuMark loads its content by id.
/// </summary>
public class ARVuMarkTargetsView : BaseView
{
	[Inject] public VumarkModel vumarkModel { get; set; }

	public void LoadView()
	{
		VuMarkManager manager = TrackerManager.Instance.GetStateManager().GetVuMarkManager();
		manager.RegisterVuMarkDetectedCallback(OnVuMarkDetected);
		manager.RegisterVuMarkLostCallback(OnVuMarkLost);
	}

	public void RemoveView()
	{
		VuMarkManager manager = TrackerManager.Instance.GetStateManager().GetVuMarkManager();
		manager.UnregisterVuMarkDetectedCallback(OnVuMarkDetected);
		manager.UnregisterVuMarkLostCallback(OnVuMarkLost);
	}

	void OnVuMarkDetected(VuMarkTarget target)
	{
		vumarkModel.CurrentVuMarkTarget = target;
		dispatcher.Dispatch(EventGlobal.E_VumarkFound, target);
		// E_VumarkFound carries the whole target, while E_LoadARContent carries only its numeric
		// instance id, cast to int.
		dispatcher.Dispatch(EventGlobal.E_LoadARContent, (int)target.InstanceId.NumericValue);
	}

	void OnVuMarkLost(VuMarkTarget target)
	{
		vumarkModel.LastVuMarkTarget = target;
		vumarkModel.CurrentVuMarkTarget = null;
		dispatcher.Dispatch(EventGlobal.E_VumarkLost, target);
	}
}
