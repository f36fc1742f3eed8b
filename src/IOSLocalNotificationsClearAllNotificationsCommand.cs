/// <summary>
/// Execute has an empty body.
/// </summary>
public class IOSLocalNotificationsClearAllNotificationsCommand : BaseCommand
{
    public IOSLocalNotificationsClearAllNotificationsCommand()
    {
	}
	public override void Execute()
	{
    }  
}
