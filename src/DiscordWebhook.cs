using System;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using UnityEngine;

public static class DiscordWebhook
{
    /// <summary>
    /// The webhook's address, from DISCORD_WEBHOOK_URL; without it no report is sent.
    /// </summary>
    public static string url = Environment.GetEnvironmentVariable("DISCORD_WEBHOOK_URL");

    public class Data
    {
        public string messageTitle;
        public ExceptionData exceptionData;
        public UserData userData;
    }

    /// <summary>
    /// Posts one webhook message with the title and the serialized data. A failed post is only
    /// logged, never as an error, so it can't open the error screen again.
    /// </summary>
    public static void SendErrorReport(Data data)
    {
        var content = data.messageTitle + "\n" + JsonConvert.SerializeObject(data);
        var body = JsonConvert.SerializeObject(new { content });
        try
        {
            using (var client = new HttpClient())
                client.PostAsync(url, new StringContent(body, Encoding.UTF8, "application/json"))
                    .GetAwaiter().GetResult().EnsureSuccessStatusCode();
        }
        catch (Exception e)
        {
            Debug.Log("Error report not sent: " + e.Message);
        }
    }
}
