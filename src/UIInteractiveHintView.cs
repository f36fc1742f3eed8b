/// <summary>
/// Passive hint shown while a cartoon waits for a tap; IneractiveHintActivator adds and removes it.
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
