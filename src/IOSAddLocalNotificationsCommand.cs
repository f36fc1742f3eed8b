/// <summary>
/// Schedules the NotificationModel it is given as a local notification.
/// </summary>
public class IOSAddLocalNotificationsCommand : BaseCommand
{    
    public IOSAddLocalNotificationsCommand()
    {
	}
	public override void Execute()
	{
		NotificationModel notification = eventData.data as NotificationModel;
		LocalNotifications.Schedule(notification.title, notification.message, notification.hours);
    }  
}
