using System.Collections;
using SimpleJSON;
using UnityEngine;

/// <summary>
/// Requests the URL given as payload and feeds the JSON answer to the networking cache.
/// </summary>
public class NetworkWWWRESTCommand : BaseCommand
{
	[Inject] public NetworkingDataCacheModel cache { get; set; }

	public override void Execute()
	{
		Retain();
		Executer.Execute(Request(eventData.data as string));
	}

	IEnumerator Request(string url)
	{
		WWW www = new WWW(url);
		yield return www;
		if (string.IsNullOrEmpty(www.error))
		{
			cache.UpdateStates(JSONNode.Parse(www.text));
		}
		else
		{
			Log.Error("NetworkWWWREST " + url + " " + www.error);
		}
		Release();
	}
}
