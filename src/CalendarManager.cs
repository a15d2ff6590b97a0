using System;
using System.Globalization;
using UnityEngine;

public class CalendarManager : MonoBehaviour
{
    public static DateTime lastRefresh;

    public static class Calendar
    {
        /// <summary>
        /// Turns a Google Calendar all-day date (yyyy-MM-dd) into a DateTime.
        /// </summary>
        public static DateTime ConvertToDateTime(string date)
        {
            return DateTime.ParseExact(date, "yyyy-MM-dd", CultureInfo.InvariantCulture);
        }
    }
}
