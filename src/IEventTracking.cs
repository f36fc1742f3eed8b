/// <summary>
/// Analytics events.
/// </summary>
public interface IEventTracking
{
	void LogEvent(string name);
}
