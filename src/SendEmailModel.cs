/*
 * Packs a user email and a message into a GET request URI for a support-email endpoint. It also
 * relays the send result to an optional callback.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class SendEmailModel
{
    public string UserEmail { get; private set; }
    public string Message { get; private set; }

    private Action<bool> callback;

    public SendEmailModel(string userEmail, string message, Action<bool> callback)
    {
        this.UserEmail = userEmail;
        this.Message = message;
        this.callback = callback;
    }

    const int appId = 10;
    const string uri = "https://admin.app-support.example:443/api/apps/{0}/send_email.json";

    public Uri GetUri()
    {
        // The app id fills the path placeholder, and the string from GetQuery follows the question
        // mark.
        var result = new Uri(string.Format(uri, appId) + "?" + GetQuery());

        return result;
    }

    public void OnSended(bool isSuccess)
    {
        if (callback != null)
        {
            callback(isSuccess);
        }
    }

    string GetQuery()
    {
        Dictionary<string, string> query = new Dictionary<string, string>();
        query.Add("api_token", "YOUR_API_TOKEN");
        query.Add("email_type", "support");
        query.Add("email", UserEmail);
        query.Add("language_code", "en");
        query.Add("message", Message);

        StringBuilder builder = new StringBuilder();
        foreach (var item in query)
        {
            // Each value is percent-escaped and a null value becomes empty; for example, the email
            // "a b" yields "email=a%20b&".
            builder.AppendFormat("{0}={1}&", item.Key, Uri.EscapeDataString(item.Value ?? string.Empty));
        }
        // Drops the trailing "&" that follows the last pair.
        --builder.Length;

        return builder.ToString();
    }
}
