/// <summary>
/// Execute has an empty body.
/// </summary>
public class IOSAddLocalNotificationsCommand : BaseCommand
{    
    public IOSAddLocalNotificationsCommand()
    {
	}
	public override void Execute()
	{
    }  
}
