// Stand-in for the Google Analytics service: nothing is sent; each event is kept and printed.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    internal readonly List<string> events = new List<string>();

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        string logged = eventCategory + "/" + eventAction + "/" + eventLabel + "/" + value;
        events.Add(logged);
        Console.WriteLine("Analytics: " + logged);
    }
}
