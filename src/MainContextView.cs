using strange.extensions.context.impl;

/// <summary>
/// The component on the main scene's object: creates and starts the game's context, and lets
/// code outside the context (state machine behaviours, plain components) dispatch on it.
/// </summary>
public class MainContextView : ContextView
{
	private static MainContextRoot live;

	protected override void Awake()
	{
		live = new MainContextRoot(this);
		context = live;
		gameObject.AddComponent<MainContextInput>();
		live.Start();
	}

	public static void DispatchStrangeEvent(object evt)
	{
		live.dispatcher.Dispatch(evt);
	}

	public static void DispatchStrangeEvent(object evt, object data)
	{
		live.dispatcher.Dispatch(evt, data);
	}
}
