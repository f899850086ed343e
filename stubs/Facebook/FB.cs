// Stand-in for the Facebook SDK for Unity (Facebook.Unity): no Facebook app. The player is logged out
// until the host logs in (FB.LogInAs); a login asked by the game ends cancelled unless the host named
// the account it logs in as (FB.hostAccount). Graph calls go out as HTTP to graph.facebook.com, which
// GAME_SERVER redirects; the reply's bytes become the result's texture. App events are kept in order
// for the host to read.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

namespace Facebook.Unity
{
    public enum HttpMethod { GET }

    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public interface IResult
    {
        string Error { get; }
    }

    public interface IGraphResult : IResult
    {
        Texture2D Texture { get; }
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

    class Result : IGraphResult, ILoginResult
    {
        public string Error { get; set; }
        public Texture2D Texture { get; set; }
        public AccessToken AccessToken { get; set; }
    }

    public static class FB
    {
        /// Host side: the account a login asked by the game logs in as; null cancels it.
        public static string hostAccount;

        public static readonly List<(string name, float? valueToSum, Dictionary<string, object> parameters)> appEvents = new List<(string, float?, Dictionary<string, object>)>();

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            appEvents.Add((logEvent, valueToSum, parameters));
        }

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
            callback(new Result { Error = hostAccount == null ? "Login cancelled" : null, AccessToken = AccessToken.CurrentAccessToken });
        }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback)
        {
            var request = new UnityWebRequest("https://graph.facebook.com" + query, method.ToString()) { downloadHandler = new DownloadHandlerBuffer() };
            Graph.Run(request, callback);
        }

        class Graph : MonoBehaviour
        {
            static Graph runner;

            public static void Run(UnityWebRequest request, FacebookDelegate<IGraphResult> callback)
            {
                if (runner == null) { runner = new GameObject("FacebookGraph").AddComponent<Graph>(); DontDestroyOnLoad(runner.gameObject); }
                runner.StartCoroutine(Send(request, callback));
            }

            static IEnumerator Send(UnityWebRequest request, FacebookDelegate<IGraphResult> callback)
            {
                yield return request.SendWebRequest();
                var result = new Result { Error = request.error };
                if (result.Error == null)
                {
                    result.Texture = new Texture2D(2, 2);
                    if (!result.Texture.LoadImage(request.downloadHandler.data)) result.Texture = null;
                }
                callback(result);
            }
        }
    }
}
