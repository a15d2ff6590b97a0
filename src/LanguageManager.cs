/*
 * Applies one language to a fixed set of UI texts and picks German or English strings for messages
 * built in code. setLanguage fills the texts by index from the matching array, then resets state
 * in CalendarManager and CalculationManager.
 */
using TMPro;
using UnityEngine;

public class LanguageManager : MonoBehaviour
{
    public TextMeshProUGUI[] texts;
    public string[] deutsch, english;

    public void setLanguage(AccountManager.Languages language)
    {
        if (language == AccountManager.Languages.deutsch)
        {
            // texts, deutsch and english are paired by index, so each string array needs at least
            // texts.Length entries; a literal "/n" becomes a line break.
            for (int i = 0; i < texts.Length; i++)
            {
                texts[i].text = deutsch[i].Replace("/n", "\n");
            }
        }
        else if (language == AccountManager.Languages.english)
        {
            for (int i = 0; i < texts.Length; i++)
            {
                texts[i].text = english[i].Replace("/n", "\n");
            }
        }
        CalendarManager.lastRefresh = System.DateTime.Now.AddMinutes(-5);
        CalculationManager.currentCalculationType = CalculationManager.CalculationTypes.None;
    }

    public static string SetText(string deutsch, string english)
    {
        // When userData is null, or its language is neither value, both checks fail and English is
        // returned.
        if (AccountManager.userData?.language == AccountManager.Languages.english)
            return english;
        else if (AccountManager.userData?.language == AccountManager.Languages.deutsch)
            return deutsch;
        else
            return english;
    }
}
