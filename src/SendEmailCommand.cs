using System.Collections;
using UnityEngine;

/// <summary>
/// Sends the support request and reports to the model whether it went through.
/// </summary>
public class SendEmailCommand : BaseCommand
{
	public override void Execute()
	{
		Retain();
		Executer.Execute(Send((SendEmailModel)eventData.data));
	}

	IEnumerator Send(SendEmailModel model)
	{
		WWW www = new WWW(model.GetUri().AbsoluteUri);
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{
			Log.Error("SendEmail " + www.error);
		}
		model.OnSended(string.IsNullOrEmpty(www.error));
		Release();
	}
}
