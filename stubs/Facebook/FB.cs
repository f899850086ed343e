// Stand-in for the Facebook SDK (Facebook.Unity.FB): no Facebook is reached; the app events it is
// given are kept in order, for the host to read. The player is logged out until the host logs in
// (FB.LogInAs); a login asked by the game ends cancelled unless the host named the account it logs in
// as (FB.hostAccount).
using System.Collections.Generic;

namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public interface IResult
    {
        bool Cancelled { get; }
    }

    public interface ILoginResult : IResult
    {
        AccessToken AccessToken { get; }
    }

    public class AccessToken
    {
        public static AccessToken CurrentAccessToken { get; internal set; }

        public string UserId { get; internal set; }
    }

    class Result : ILoginResult
    {
        public bool Cancelled { get; set; }
        public AccessToken AccessToken { get; set; }
    }

    public static class FB
    {
        /// Host side: the account a login asked by the game logs in as; null cancels it.
        public static string hostAccount;

        public static bool IsLoggedIn
        {
            get { return AccessToken.CurrentAccessToken != null; }
        }

        /// Host side: logs in as this user id (null logs out).
        public static void LogInAs(string userId)
        {
            AccessToken.CurrentAccessToken = userId == null ? null : new AccessToken { UserId = userId };
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            LogInAs(hostAccount);
            callback(new Result { Cancelled = hostAccount == null, AccessToken = AccessToken.CurrentAccessToken });
        }

        public static readonly List<(string name, float? valueToSum, Dictionary<string, object> parameters)> appEvents = new List<(string, float?, Dictionary<string, object>)>();

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            appEvents.Add((logEvent, valueToSum, parameters));
        }
    }
}
