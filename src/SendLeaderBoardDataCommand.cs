/*
 * Builds a form of eleven fields from LeaderBoardModel and posts it to URL in a coroutine run by
 * the executor. Execute does not call Retain, so the command ends as soon as Execute returns,
 * while the request goes on. The response body is never read, and only an error is logged.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Posts the leaderboard counts and score to the game server; a failure is only logged.
/// </summary>
public class SendLeaderBoardDataCommand : BaseCommand
{
	const string URL = "https://content.example:443/api/apps/10/leaderboard.json?api_token=YOUR_API_TOKEN";

	[Inject] public LeaderBoardModel model { get; set; }

	public override void Execute()
	{
		WWWForm form = new WWWForm();
		form.AddField("mult", model.mult);
		form.AddField("g0_q", model.g0_q);
		form.AddField("g1_g", model.g1_g);
		form.AddField("g1_c", model.g1_c);
		form.AddField("g1_t", model.g1_t);
		form.AddField("g2_r", model.g2_r);
		form.AddField("g2_m", model.g2_m);
		form.AddField("g2_e", model.g2_e);
		form.AddField("g3_k", model.g3_k);
		form.AddField("time", model.time);
		form.AddField("score", model.ZalvolioScore);
		Executer.Execute(Send(form));
	}

	IEnumerator Send(WWWForm form)
	{
		WWW www = new WWW(URL, form);
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{
			Log.Error("SendLeaderBoardData " + www.error);
		}
	}
}
