// Stand-in for the analytics SDK: each event goes to the screen and is kept for the tests.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace AnalyticsSdk
{
    public struct Parameter
    {
        public string Name;
        public double Value;
        public Parameter(string name, double value) { Name = name; Value = value; }
    }

    public static class EventLog
    {
        internal static readonly List<string> Sent = new List<string>();

        public static void LogEvent(string eventName, params Parameter[] parameters)
        {
            string line = eventName + parameters.Aggregate("", (s, p) => s + " " + p.Name + "=" + p.Value.ToString("0.##", CultureInfo.InvariantCulture));
            Sent.Add(line);
            EngineHost.Show("event " + line);
        }
    }
}
