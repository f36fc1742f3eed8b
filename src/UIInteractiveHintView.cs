/// <summary>
/// Passive hint shown while a cartoon waits for a tap; IneractiveHintActivator adds and removes it; its
/// mediator removes it when the content is cleared.
/// </summary>
public class UIInteractiveHintView : BaseView
{
	public void LoadView()
	{
		Log.Write("Init UIInteractiveHintView");
	}

	public void RemoveView()
	{
		Log.Write("Remove UIInteractiveHintView");
	}
}
