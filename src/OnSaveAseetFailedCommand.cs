/*
 * Only requests the storage-full popup; nothing else changes.
 */
using UnityEngine;

public class OnSaveAseetFailedCommand : BaseCommand 
{
	public OnSaveAseetFailedCommand(){}

	public override void Execute ()  
	{ 
		dispatcher.Dispatch(EventGlobal.E_UIStorageFullPopUpShow);
	}
}
