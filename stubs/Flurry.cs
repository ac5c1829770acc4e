// Stand-in for the Flurry analytics service (Analytics.Flurry, Analytics.FlurryAndroid): sessions
// and events are printed instead of sent.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Analytics
{
    public class Flurry
    {
        static readonly Flurry instance = new Flurry();

        public static Flurry Instance { get { return instance; } }

        /// <summary>
        /// Prints only and ignores both keys, where the real plugin opens an analytics session with
        /// the key for the running platform.
        /// </summary>
        public void StartSession(string androidApiKey, string iosApiKey) { Console.WriteLine("[Flurry] session started"); }

        public void LogEvent(string eventName) { Console.WriteLine("[Flurry] " + eventName); }

        public void LogEvent(string eventName, Dictionary<string, string> parameters)
        {
            Console.WriteLine("[Flurry] " + eventName + " " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)));
        }
    }

    public static class FlurryAndroid
    {
        public static void SetLogEnabled(bool enabled) { }

        public static void OnEndSession() { Console.WriteLine("[Flurry] session ended"); }
    }
}
