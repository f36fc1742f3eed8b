/*
 * Reads the chest reset time, the story unlock time, the saved last mini-game visit and the last
 * animation open date. It turns each deadline still in the future into an hour offset for a
 * notification. Two notifications are queued on every run, one after a random 2 to 6 hours and one
 * after 72 hours. The others depend on whether their deadline is still ahead.
 */
using System;
using UnityEngine;

/// <summary>
/// Builds the reminder notifications and schedules each through E_AddIOSNotification.
/// </summary>
public class AddNotificationsCommand : BaseCommand
{
    public AddNotificationsCommand()
    {
	}

    [Inject]
    public ChestModel chestModel { get; private set; }

    [Inject]
    public HeroicStories heroicStories { get; private set; }

    [Inject]
    public AppDataModel appDataModel { get; private set; }

    public override void Execute()
	{
        // Random.Range with int arguments excludes the upper bound, so the delay is 2, 3, 4, 5 or
        // 6 hours.
        NotificationPlatform ( new NotificationModel(LocalizationManager.GetText("PushNotificationTitle"),LocalizationManager.GetText("PushNotification1"),UnityEngine.Random.Range(2, 7)));
        
        // The chest and story checks are chained with else if, so at most one of the two
        // notifications is queued, and the chest takes priority.
        if (DateTime.Compare(DateTime.Now, chestModel.TimeToResetChestPrice) < 0)
        {
            NotificationPlatform(new NotificationModel (LocalizationManager.GetText("PushNotificationTitle"), LocalizationManager.GetText("PushNotification2"), chestModel.TimeToResetChestPrice.Subtract(DateTime.Now).TotalHours));
            //game logic for chest price.
        }
        else if (DateTime.Compare(DateTime.Now, heroicStories.TimeToUnclockStorie) < 0)
        {
            //game logic for heroic stories.  
            NotificationPlatform(new NotificationModel(LocalizationManager.GetText("PushNotificationTitle"), LocalizationManager.GetText("PushNotification3"), heroicStories.TimeToUnclockStorie.Subtract(DateTime.Now).TotalHours));
        }

        long temp;

        // The saved text is read as a DateTime binary value. A missing key or unparsable text
        // skips this notification.
        if (PlayerPrefs.HasKey("MiniGamesLastEntered") && long.TryParse(PlayerPrefs.GetString("MiniGamesLastEntered"), out temp)) {
            DateTime lastMiniGamePlayed = DateTime.FromBinary(temp);
            //logic for minigames.

            lastMiniGamePlayed = lastMiniGamePlayed.AddDays(2);

            // Example: a last visit 10 hours ago gives a deadline 48 hours after it, so the
            // notification fires in 38 hours. Once the two days have passed, none is queued.
            if(DateTime.Compare(DateTime.Now, lastMiniGamePlayed) < 0)
            {
                NotificationPlatform(new NotificationModel(LocalizationManager.GetText("PushNotificationTitle"), LocalizationManager.GetText("PushNotification4"), lastMiniGamePlayed.Subtract(DateTime.Now).TotalHours));
            }
        }
        
        NotificationPlatform(new NotificationModel(LocalizationManager.GetText("PushNotificationTitle"), LocalizationManager.GetText("PushNotification5"),72));

        //Animation game push notifications
        DateTime date = appDataModel.LastAnimationOpenDate.AddDays(7);



        // This deadline is compared with UTC time, while the earlier deadlines are compared with
        // local time.
        if (DateTime.Compare(DateTime.UtcNow, date) < 0 )
        {
            NotificationPlatform(new NotificationModel(LocalizationManager.GetText("PushNotificationTitle"), LocalizationManager.GetText("PushNotification6"), date.Subtract(DateTime.UtcNow).TotalHours));
        }
    }

    /// <summary>
    /// Every notification leaves this command as an E_AddIOSNotification event carrying its model.
    /// </summary>
    private void NotificationPlatform (NotificationModel notification)
    {
        dispatcher.Dispatch(EventGlobal.E_AddIOSNotification, notification);
    }
}
