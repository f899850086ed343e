// Stand-in for the Facebook SDK (Facebook.Unity.FB): no Facebook is reached; the app events it is
// given are kept in order, for the host to read.
using System.Collections.Generic;

namespace Facebook.Unity
{
    public static class FB
    {
        public static readonly List<(string name, float? valueToSum, Dictionary<string, object> parameters)> appEvents = new List<(string, float?, Dictionary<string, object>)>();

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            appEvents.Add((logEvent, valueToSum, parameters));
        }
    }
}
