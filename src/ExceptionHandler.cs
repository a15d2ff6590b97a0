/*
 * Turns each Error or Exception log message into an on-screen error panel plus an error report.
 * Start hides the panel and subscribes to Unity's log callback. ShowErrorScreen receives each
 * matching message as an ExceptionData with German or English texts picked by
 * LanguageManager.SetText. It fills the static text fields, shows the panel and forwards the data
 * with AccountManager.userData to DiscordWebhook.SendErrorReport. The static panel and text
 * references must be assigned before Start runs.
 */
using TMPro;
using UnityEngine;

public class ExceptionHandler : MonoBehaviour
{
    public static GameObject errorScreen;
    public static TextMeshProUGUI txt_infoTitle, txt_infoMessage, txt_exceptionMessage;

    private void Start()
    {
        errorScreen.SetActive(false);
        Application.logMessageReceived += _onLogMessageReceived;
    }

    private void _onLogMessageReceived(string condition, string stackTrace, LogType type)
    {
        print(type);
        if (type == LogType.Error || type == LogType.Exception)
        {
            ShowErrorScreen(new ExceptionData()
            {
                exceptionMessage = condition,
                infoTitle = LanguageManager.SetText("Ein unbekannter Fehler ist aufgetreten", "An unknown error occured"),
                infoMessage = LanguageManager.SetText("Falls der Fehler weiterhin bestehen sollte, kontaktiere die Entwickler und melde das Problem.", "If the error persists, contact die developers and report the error."),
                exceptionStackTrace = stackTrace
            });
        }
    }
    public static void ShowErrorScreen(ExceptionData e)
    {
        // A null title or message falls back to a generic text; a null exceptionMessage leaves the
        // details line empty.
        txt_infoTitle.text = e.infoTitle == null ? LanguageManager.SetText("Ein Fehler ist aufgretreten", "An Error occured") : e.infoTitle;
        txt_infoMessage.text = e.infoMessage == null ? LanguageManager.SetText("Etwas ist schiefgelaufen... Versuch es später erneut!", "Something went wrong... Try again later!") : e.infoMessage;
        txt_exceptionMessage.text = e.exceptionMessage == null ? string.Empty : "Details: " + e.exceptionMessage;
        errorScreen.SetActive(true);

        DiscordWebhook.SendErrorReport(new DiscordWebhook.Data
        {
            messageTitle = "Error",
            exceptionData = e,
            userData = AccountManager.userData
        });
    }

    public static void ThrowLogError(ExceptionData e)
    {
        Debug.Log(e.infoTitle + " | " + e.exceptionMessage);
        // Debug.LogError raises logMessageReceived with LogType.Error, so once Start has
        // subscribed, this also opens the error screen.
        Debug.LogError(e.exceptionMessage + " | " + e.exceptionStackTrace);
    }
}

public class ExceptionData
{
    public string infoTitle, infoMessage, exceptionMessage, exceptionStackTrace;
}

public class ExceptionHandledData
{
    public bool exceptionOccured;
    public object[] args = new object[] { };
}
