// Stand-in for Firebase Remote Config (Firebase.RemoteConfig, the static API): there is no config
// server, so a fetch succeeds with nothing new and every value served is one of the defaults given.
// The values convert as the SDK's do (a malformed number or bool throws FormatException).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Firebase.RemoteConfig
{
    public enum LastFetchStatus { Success, Failure, Pending }

    public enum FetchFailureReason { Invalid, Throttled, Error }

    public class ConfigInfo
    {
        public DateTime FetchTime { get; internal set; }
        public LastFetchStatus LastFetchStatus { get; internal set; } = LastFetchStatus.Pending;
        public FetchFailureReason LastFetchFailureReason { get; internal set; }
    }

    public struct ConfigValue
    {
        readonly string text;

        internal ConfigValue(string text)
        {
            this.text = text;
        }

        public string StringValue
        {
            get { return text ?? string.Empty; }
        }

        public bool BooleanValue
        {
            get
            {
                if (Regex.IsMatch(StringValue, "^(1|true|t|yes|y|on)$", RegexOptions.IgnoreCase)) return true;
                if (Regex.IsMatch(StringValue, "^(0|false|f|no|n|off|)$", RegexOptions.IgnoreCase)) return false;
                throw new FormatException("ConfigValue '" + StringValue + "' is not a boolean value");
            }
        }

        public long LongValue
        {
            get { return Convert.ToInt64(StringValue, CultureInfo.InvariantCulture); }
        }

        public double DoubleValue
        {
            get { return Convert.ToDouble(StringValue, CultureInfo.InvariantCulture); }
        }
    }

    public static class FirebaseRemoteConfig
    {
        static Dictionary<string, string> defaults = new Dictionary<string, string>();
        static bool fetchedNotActivated;

        public static readonly TimeSpan DefaultCacheExpiration = TimeSpan.FromHours(12);

        public static ConfigInfo Info { get; } = new ConfigInfo();

        public static void SetDefaults(IDictionary<string, object> values)
        {
            var table = new Dictionary<string, string>();
            foreach (KeyValuePair<string, object> pair in values)
                table[pair.Key] = Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
            defaults = table;
        }

        /// <summary>
        /// The cacheExpiration argument is ignored here, unlike the SDK, which skips a server fetch
        /// while its cached values are younger than that span. This stub treats each call as a
        /// fresh, successful fetch: it resets FetchTime and makes the next ActivateFetched return
        /// true.
        /// </summary>
        public static Task FetchAsync(TimeSpan cacheExpiration)
        {
            Info.LastFetchStatus = LastFetchStatus.Success;
            Info.FetchTime = DateTime.Now;
            fetchedNotActivated = true;
            return Task.CompletedTask;
        }

        public static bool ActivateFetched()
        {
            bool activated = fetchedNotActivated;
            fetchedNotActivated = false;
            return activated;
        }

        public static ConfigValue GetValue(string key)
        {
            string text;
            defaults.TryGetValue(key, out text);
            return new ConfigValue(text);
        }
    }
}
