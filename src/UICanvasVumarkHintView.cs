/// <summary>
/// Passive hint on how to scan a VuMark, shown inside the container given to its show command.
/// </summary>
public class UICanvasVumarkHintView : BaseView
{
	public void LoadView()
	{
		Log.Write("Init UICanvasVumarkHintView");
	}

	public void RemoveView()
	{
		Log.Write("Remove UICanvasVumarkHintView");
	}
}
