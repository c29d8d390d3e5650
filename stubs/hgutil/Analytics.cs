// Stand-in for the analytics service: keeps and prints the events and views it is sent.
using System.Collections.Generic;
using UnityEngine;

namespace hgutil
{
    public static class Analytics
    {
        public static List<string> Events = new List<string>();
        public static List<string> Views = new List<string>();

        public static void LogEvent(string category, string action, int value)
        {
            string entry = category + "|" + action + "|" + value;
            Events.Add(entry);
            Debug.Log("Analytics: event " + entry);
        }

        public static void LogView(string view)
        {
            Views.Add(view);
            Debug.Log("Analytics: view " + view);
        }
    }
}
