/*
 * Fetches the current time from a web server's HTTP Date response header and passes it to a
 * caller-supplied callback as whole seconds since the Unix epoch. The request runs as a coroutine
 * through Executer, so the result arrives later, not during Execute.
 */
using UnityEngine;
using System.Collections;
using strange.extensions.command.impl;
using UnityEngine.Networking;
using System;
using System.Collections.Generic;


/// <summary>
/// Carries the callback that receives the Unix time in seconds.
/// </summary>
public class UnixTimeModel
{
    public Action<double> result;
    public UnixTimeModel (Action<double> _result) { result = _result; }
}

public class GetUnixTimeCommand : BaseCommand
{
    public override void Execute()
    {
        // The payload must be a UnixTimeModel.
        UnixTimeModel unixTimeModel = eventData.data as UnixTimeModel;

        string url = "http://www.google.com/";

        Executer.Execute(GetTime(Uri.EscapeUriString(url), unixTimeModel.result));
    }

    /// <summary>
    /// The callback fires only when the request had no network or HTTP error; otherwise nothing is
    /// reported.
    /// </summary>
    private IEnumerator GetTime(string url,Action<double> _result)
    {
        UnityWebRequest myHttpWebRequest = UnityWebRequest.Get(url);

        yield return myHttpWebRequest.Send();

        if (!myHttpWebRequest.isNetworkError && !myHttpWebRequest.isHttpError)
        {
            // The Date header is parsed in the fixed HTTP date format, using invariant culture and
            // treating the value as UTC.
            string todaysDates = myHttpWebRequest.GetResponseHeader("date");
            //Here we are parsing the response.
            DateTime dateTime = DateTime.ParseExact(todaysDates, "ddd, dd MMM yyyy HH:mm:ss 'GMT'",
                   System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat,
                   System.Globalization.DateTimeStyles.AssumeUniversal);

            // The fractional part is dropped, so the callback always receives a whole number of
            // seconds.
            double t = Math.Truncate( dateTime.ToUniversalTime().Subtract(
                new DateTime(1970, 1, 1, 0, 0, 0) ).TotalSeconds);
            _result(t);
        }
        // The request is disposed whether or not it succeeded.
        myHttpWebRequest.Dispose();
    }
}
