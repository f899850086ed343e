// Stand-in for Firebase Analytics (Firebase.Analytics): nothing is sent anywhere; the events and
// user properties it is given are kept in order, for the host to read.
using System.Collections.Generic;

namespace Firebase.Analytics
{
    public class Parameter
    {
        public readonly string name;
        public readonly string value;

        public Parameter(string parameterName, string parameterValue)
        {
            name = parameterName;
            value = parameterValue;
        }
    }

    public static class FirebaseAnalytics
    {
        public static readonly List<(string name, Parameter[] parameters)> events = new List<(string, Parameter[])>();
        public static readonly Dictionary<string, string> userProperties = new Dictionary<string, string>();

        public static void LogEvent(string name)
        {
            LogEvent(name, new Parameter[0]);
        }

        public static void LogEvent(string name, params Parameter[] parameters)
        {
            lock (events) events.Add((name, parameters));
        }

        public static void LogEvent(string name, string parameterName, int parameterValue)
        {
            LogEvent(name, new Parameter(parameterName, parameterValue.ToString()));
        }

        public static void SetUserProperty(string name, string property)
        {
            lock (userProperties) userProperties[name] = property;
        }
    }
}
