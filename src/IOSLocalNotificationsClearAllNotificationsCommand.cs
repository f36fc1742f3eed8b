/// <summary>
/// Cancels every scheduled local notification.
/// </summary>
public class IOSLocalNotificationsClearAllNotificationsCommand : BaseCommand
{
    public IOSLocalNotificationsClearAllNotificationsCommand()
    {
	}
	public override void Execute()
	{
		LocalNotifications.CancelAll();
    }  
}
