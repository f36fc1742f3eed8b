/*
 * Runs as a command but does no work when executed.
 */
using UnityEngine;

public class IOSLocalNotificationsInitCommand : BaseCommand
{        
    public IOSLocalNotificationsInitCommand()
    {
	}
	public override void Execute()
    {
    }  
}
