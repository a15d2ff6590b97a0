/*
 * Builds EventData records from Google Calendar event fields. Date-only starts and ends are turned
 * into DateTime values through CalendarManager.Calendar.ConvertToDateTime, and a missing creator
 * display name is filled in from the email. The component holds one EventData, while the static
 * factory works without any instance.
 */
using Google.Apis.Calendar.v3.Data;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class CalendarEvent : MonoBehaviour
{
    public EventData eventData;

    public static EventData NewEvent(
        string id,
        string summary,
        string description,
        string colorid,
        string startDate,
        DateTime? startDateTime,
        string endDate,
        DateTime? endDateTime,
        Event.CreatorData creator,
        DateTime? created,
        string link, 
        string discordLink)
    {
        DateTime? start;
        DateTime? end;
        
        // A missing timed start marks an all-day event, so the date string is converted instead.
        if (startDateTime.HasValue == false)
            start = CalendarManager.Calendar.ConvertToDateTime(startDate);
        else
            start = startDateTime;

        if (endDateTime.HasValue == false)
            end = CalendarManager.Calendar.ConvertToDateTime(endDate);
        else
            end = endDateTime;

        if (creator.DisplayName == null)
        {
            var email = creator.Email;
            // Keeps the text before the last "@", so "name@host" becomes "name"; this changes the
            // caller's creator object itself.
            creator.DisplayName = email.Remove(email.LastIndexOf("@"));
        }

        return new EventData
        {
            id = id,
            summary = summary,
            description = description,
            colorid = colorid,
            start = start.Value,
            end = end.Value,
            creator = creator,
            created = created,
            hasTime = startDateTime.HasValue,
            link = link,
            discordLink = discordLink,
        };
    }
}

public class EventData
{
    public string id;
    public string summary;
    public string description;
    public string colorid;
    public DateTime start;
    public DateTime end;
    public Event.CreatorData creator;
    public DateTime? created;
    /// <summary>
    /// Set only from startDateTime; endDateTime does not affect it.
    /// </summary>
    public bool hasTime;
    /// <summary>
    /// The factory never sets this, so new records start false.
    /// </summary>
    public bool isDone;
    public string link;
    public string discordLink;
}
