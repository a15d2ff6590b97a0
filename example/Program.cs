// Does Unity's and the scene's part: sets the scripts up as a scene would and runs each job once.
using System;
using System.Reflection;
using Google.Apis.Calendar.v3.Data;
using TMPro;
using UnityEngine;

// The scene's wiring is set up by hand here: static fields are filled before any job runs, and the
// user's language starts as english.
AccountManager.userData = new UserData { language = AccountManager.Languages.english };
ExceptionHandler.errorScreen = new GameObject();
ExceptionHandler.txt_infoTitle = new TextMeshProUGUI();
ExceptionHandler.txt_infoMessage = new TextMeshProUGUI();
ExceptionHandler.txt_exceptionMessage = new TextMeshProUGUI();
// Start is non-public, so reflection calls it on a new instance, as Unity would when the scene
// loads; the error test calls it before logging in the same way.
typeof(ExceptionHandler).GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic)
    .Invoke(new ExceptionHandler(), null);

var meeting = new DateTime(2026, 12, 15, 10, 0, 0);
// The first event gets only date strings and the second only DateTimes, with nulls in the other
// slots; the tests expect hasTime false and true for them.
foreach (var e in new[]
{
    CalendarEvent.NewEvent("1", "Christmas Eve", "", "1", "2026-12-24", null, "2026-12-25", null,
        new Event.CreatorData { Email = "anna@example.com" }, null, "", ""),
    CalendarEvent.NewEvent("2", "Meeting", "", "2", null, meeting, null, meeting.AddHours(1),
        new Event.CreatorData { DisplayName = "Ben" }, null, "", "")
})
    Console.WriteLine($"{e.summary}: {e.start:g} - {e.end:g}, hasTime {e.hasTime}, by {e.creator.DisplayName}");

// Each text is paired by index with one string from each language array; the literal /n is
// expected to come out as a line break.
var language = new LanguageManager
{
    texts = new[] { new TextMeshProUGUI(), new TextMeshProUGUI() },
    deutsch = new[] { "Kalender/nHeute", "Einstellungen" },
    english = new[] { "Calendar/nToday", "Settings" }
};
language.setLanguage(AccountManager.Languages.deutsch);
foreach (var text in language.texts)
    Console.WriteLine(text.text);

// The line below prints whether the screen is shown, followed by the three texts.
ExceptionHandler.ThrowLogError(new ExceptionData { exceptionMessage = "Calendar could not be loaded" });
Console.WriteLine($"Error screen shown: {ExceptionHandler.errorScreen.activeSelf}\n{ExceptionHandler.txt_infoTitle.text}\n"
    + $"{ExceptionHandler.txt_infoMessage.text}\n{ExceptionHandler.txt_exceptionMessage.text}");
