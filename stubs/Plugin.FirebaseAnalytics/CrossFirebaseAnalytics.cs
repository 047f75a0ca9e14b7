// Stand-in for the Plugin.FirebaseAnalytics package (an analytics service): each call is printed to
// stdout instead of being sent.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Plugin.FirebaseAnalytics
{
    public static class CrossFirebaseAnalytics
    {
        public static IFirebaseAnalytics Current { get; } = new RecordingAnalytics();

        internal static void Record(string method, params string[] arguments)
        {
            Console.WriteLine("[analytics] " + method + "(" + string.Join(", ", arguments) + ")");
        }
    }

    public interface IFirebaseAnalytics
    {
        void SetUserId(string userId);

        void SetUserProperty(string name, string value);

        void SetCurrentScreen(string screenName, string screenClass);

        void LogEvent(string eventId, params Parameter[] parameters);
    }

    public class Parameter
    {
        public Parameter(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; }

        public string Value { get; }
    }

    internal class RecordingAnalytics : IFirebaseAnalytics
    {
        public void SetUserId(string userId) =>
            CrossFirebaseAnalytics.Record(nameof(SetUserId), userId);

        public void SetUserProperty(string name, string value) =>
            CrossFirebaseAnalytics.Record(nameof(SetUserProperty), name, value);

        public void SetCurrentScreen(string screenName, string screenClass) =>
            CrossFirebaseAnalytics.Record(nameof(SetCurrentScreen), screenName, screenClass);

        /// <summary>
        /// Event names, parameter keys and values are printed unchecked in this stub, whereas
        /// Firebase refuses to log events whose names break its length and character rules.
        /// </summary>
        public void LogEvent(string eventId, params Parameter[] parameters)
        {
            var arguments = new List<string> { eventId };
            arguments.AddRange((parameters ?? new Parameter[0]).Select(p => p.Key + "=" + p.Value));
            CrossFirebaseAnalytics.Record(nameof(LogEvent), arguments.ToArray());
        }
    }
}
