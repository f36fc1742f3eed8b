/// <summary>
/// Execute has an empty body.
/// </summary>
public class ClearNotificationsCommand : BaseCommand
{
    public ClearNotificationsCommand()
    {
    }

    public override void Execute()
    {
    }
}
