using System;

/// <summary>
/// Asks for the server time and makes it the model's "now".
/// </summary>
public class TimeInitCommand : BaseCommand
{
	[Inject] public AppDataModel appDataModel { get; set; }

	public override void Execute()
	{
		dispatcher.Dispatch(EventGlobal.E_NetworkGetUnixTime, new UnixTimeModel(t =>
			appDataModel.originTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(t)));
	}
}
