/// <summary>
/// Holds a notification's title, message and a number of hours, all set by the constructor.
/// </summary>
public class NotificationModel
{
    public string title;
    public string message;
    public double hours;

    public NotificationModel(string title, string message, double hours)
    {
        this.title = title;
        this.message = message;
        this.hours = hours;
    }
}
