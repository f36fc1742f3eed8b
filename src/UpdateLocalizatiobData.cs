/// <summary>
/// Retains itself and logs a start message on Execute. The overridden Release logs the end before
/// calling the base Release, so the command stays alive until other code releases it.
/// </summary>
public	class UpdateLocalizatiobData:BaseCommand
{
	public UpdateLocalizatiobData()
	{
	}

	[Inject]
	public IExecutor coroutineExecutor {get; private set;}


	public override void Execute()
	{
		Log.Write (" UpdateLocalizatiobDataCommand Start");
		Retain ();
	}

	public override void Release()
	{
		Log.Write ("UpdateLocalizatiobDataCommand End");
		base.Release ();
	}
}
