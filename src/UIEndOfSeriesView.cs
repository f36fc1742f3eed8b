/// <summary>
/// The end-of-series card; ShowEndOfSeriesCommand removes it after three seconds.
/// </summary>
public class UIEndOfSeriesView : BaseView
{
	public void LoadView()
	{
		Log.Write("Init UIEndOfSeriesView");
	}

	public void RemoveView()
	{
		Log.Write("Remove UIEndOfSeriesView");
	}
}
