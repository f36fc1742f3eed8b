/// <summary>
/// Clears the scheduled notifications through E_ClearIOSNotifications.
/// </summary>
public class ClearNotificationsCommand : BaseCommand
{
    public ClearNotificationsCommand()
    {
    }

    public override void Execute()
    {
        dispatcher.Dispatch(EventGlobal.E_ClearIOSNotifications);
    }
}
