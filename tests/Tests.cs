/*
 * NUnit tests rebuild the static scene wiring before each test, then check calendar events,
 * language switching, the error screen and its webhook report. Scene resets every static field the
 * other tests read, including a null webhook URL, so values left by one test do not reach the
 * next. The report test runs a local HttpListener as the webhook and reads the posted body on a
 * background task while the error is raised.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using Google.Apis.Calendar.v3.Data;
using NUnit.Framework;
using TMPro;
using UnityEngine;
using static NUnit.Framework.Assert;

public class Tests
{
    [SetUp]
    public void Scene()
    {
        AccountManager.userData = new UserData { language = AccountManager.Languages.english };
        ExceptionHandler.errorScreen = new GameObject();
        ExceptionHandler.txt_infoTitle = new TextMeshProUGUI();
        ExceptionHandler.txt_infoMessage = new TextMeshProUGUI();
        ExceptionHandler.txt_exceptionMessage = new TextMeshProUGUI();
        DiscordWebhook.url = null;
    }

    [Test]
    public void CalendarEntries()
    {
        // The creator has only an Email, with two @ signs; the expected DisplayName max@home is
        // that Email cut at its last @.
        var allDay = CalendarEvent.NewEvent("1", "s", "", "1", "2026-12-24", null, "2026-12-25", null,
            new Event.CreatorData { Email = "max@home@example.com" }, null, "", "");
        That((allDay.start, allDay.end, allDay.hasTime, allDay.creator.DisplayName),
            Is.EqualTo((new DateTime(2026, 12, 24), new DateTime(2026, 12, 25), false, "max@home")));

        DateTime start = new DateTime(2026, 1, 2, 9, 30, 0), end = start.AddHours(1);
        // This timed entry passes null date strings and is expected to keep its DateTimes and
        // given DisplayName, with hasTime true.
        var timed = CalendarEvent.NewEvent("2", "s", "", "1", null, start, null, end,
            new Event.CreatorData { DisplayName = "Max" }, null, "", "");
        That((timed.start, timed.end, timed.hasTime, timed.creator.DisplayName), Is.EqualTo((start, end, true, "Max")));
    }

    [Test]
    public void Language()
    {
        var manager = new LanguageManager
        {
            texts = new[] { new TextMeshProUGUI(), new TextMeshProUGUI() },
            deutsch = new[] { "Hallo/nWelt", "Tschüss" },
            english = new[] { "Hello", "Bye" }
        };
        // 1 is not a named CalculationTypes value; an assertion below expects setLanguage to put
        // it back to None.
        CalculationManager.currentCalculationType = (CalculationManager.CalculationTypes)1;
        manager.setLanguage(AccountManager.Languages.deutsch);
        // The German /n is expected to become a real newline; the two texts are joined with
        // nothing between them.
        That(manager.texts[0].text + manager.texts[1].text, Is.EqualTo("Hallo\nWeltTschüss"));
        // setLanguage is expected to move lastRefresh about five minutes back; five seconds of
        // tolerance covers the time between the call and this check.
        That(CalendarManager.lastRefresh, Is.EqualTo(DateTime.Now.AddMinutes(-5)).Within(TimeSpan.FromSeconds(5)));
        That(CalculationManager.currentCalculationType, Is.EqualTo(CalculationManager.CalculationTypes.None));

        // SetText is expected to choose by the user's language: english from Scene gives the
        // second argument, deutsch the first.
        That(LanguageManager.SetText("ja", "yes"), Is.EqualTo("yes"));
        AccountManager.userData.language = AccountManager.Languages.deutsch;
        That(LanguageManager.SetText("ja", "yes"), Is.EqualTo("ja"));
    }

    [Test]
    public void ErrorScreenAndReport()
    {
        typeof(ExceptionHandler).GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(new ExceptionHandler(), null);
        // A new GameObject starts active, so the False check shows that Start, followed by a plain
        // log, leaves the screen hidden.
        Debug.Log("plain");
        That(ExceptionHandler.errorScreen.activeSelf, Is.False);

        var listener = new HttpListener();
        // Setting the URL to the listener's prefix sends the report here; port 8767 must be free.
        listener.Prefixes.Add(DiscordWebhook.url = "http://127.0.0.1:8767/");
        listener.Start();
        // GetContext blocks until one request comes in, so it runs on a task; the 204 reply lets
        // EnsureSuccessStatusCode pass.
        var report = Task.Run(() =>
        {
            var context = listener.GetContext();
            var body = new StreamReader(context.Request.InputStream).ReadToEnd();
            context.Response.StatusCode = 204;
            context.Response.Close();
            return body;
        });

        ExceptionHandler.ThrowLogError(new ExceptionData { exceptionMessage = "boom" });
        That(ExceptionHandler.errorScreen.activeSelf, Is.True);
        That(ExceptionHandler.txt_infoTitle.text, Is.EqualTo("An unknown error occured"));
        That(ExceptionHandler.txt_infoMessage.text, Does.StartWith("If the error persists"));
        That(ExceptionHandler.txt_exceptionMessage.text, Does.StartWith("Details: boom"));
        // The wait is capped at ten seconds, so a report that never arrives gives null and fails
        // Contain instead of hanging.
        That(report.Wait(10000) ? report.Result : null, Does.Contain("boom"));
        listener.Stop();
    }

    [Test]
    public void ErrorScreenFallbacks()
    {
        // With no user data and an empty ExceptionData, the screen is expected to fall back to
        // generic texts and an empty detail line.
        AccountManager.userData = null;
        ExceptionHandler.ShowErrorScreen(new ExceptionData());
        That(ExceptionHandler.errorScreen.activeSelf, Is.True);
        That(ExceptionHandler.txt_infoTitle.text, Is.EqualTo("An Error occured"));
        That(ExceptionHandler.txt_infoMessage.text, Is.EqualTo("Something went wrong... Try again later!"));
        That(ExceptionHandler.txt_exceptionMessage.text, Is.Empty);
    }
}
