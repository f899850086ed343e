// Stand-in for the Unity engine (UnityEngine.Networking): UnityWebRequest with its upload and download
// handlers. Requests go out as real HTTP through HttpClient to the server named by the GAME_SERVER
// setting, which replaces scheme, host and port of the URL; without it a request ends as a network
// error and nothing is sent. The reply arrives on another thread; the coroutine that waits on
// SendWebRequest resumes on the first frame after it has arrived.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbPOST = "POST";

        static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = Timeout.InfiniteTimeSpan };

        readonly Dictionary<string, string> headers = new Dictionary<string, string>();
        public string url;
        public string method;
        public int timeout;
        public UploadHandler uploadHandler;
        public DownloadHandler downloadHandler;

        public bool isNetworkError { get; private set; }
        public bool isHttpError { get; private set; }
        public string error { get; private set; }

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
        }

        public static UnityWebRequest Get(string url)
        {
            return new UnityWebRequest(url, kHttpVerbGET) { downloadHandler = new DownloadHandlerBuffer() };
        }

        public void SetRequestHeader(string name, string value)
        {
            headers[name] = value;
        }

        /// <summary>
        /// A second call sends the request again here, while the engine throws when a request has
        /// already been sent.
        /// </summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation();
            string server = Environment.GetEnvironmentVariable("GAME_SERVER");
            if (string.IsNullOrEmpty(server))
            {
                isNetworkError = true;
                error = "Cannot resolve destination host";
                op.Complete();
                return op;
            }
            HttpRequestMessage message = BuildMessage(new Uri(server));
            Task.Run(async () =>
            {
                using (var cts = new CancellationTokenSource())
                {
                    if (timeout > 0) cts.CancelAfter(TimeSpan.FromSeconds(timeout));
                    try
                    {
                        using (HttpResponseMessage response = await client.SendAsync(message, cts.Token))
                        {
                            byte[] body = await response.Content.ReadAsByteArrayAsync(cts.Token);
                            if (downloadHandler != null) downloadHandler.data = body;
                            if (!response.IsSuccessStatusCode)
                            {
                                isHttpError = true;
                                error = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        isNetworkError = true;
                        error = e is OperationCanceledException ? "Request timeout" : e.Message;
                    }
                }
                op.Complete();
            });
            return op;
        }

        HttpRequestMessage BuildMessage(Uri server)
        {
            var target = new UriBuilder(url) { Scheme = server.Scheme, Host = server.Host, Port = server.Port };
            var message = new HttpRequestMessage(new HttpMethod(method), target.Uri);
            if (uploadHandler != null) message.Content = new ByteArrayContent(uploadHandler.data);
            foreach (KeyValuePair<string, string> h in headers)
            {
                if (!message.Headers.TryAddWithoutValidation(h.Key, h.Value) && message.Content != null)
                    message.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
            }
            return message;
        }

        /// <summary>
        /// Releases nothing, while the engine's Dispose frees the native request and its handlers.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        int done;

        public override bool isDone
        {
            get { return Volatile.Read(ref done) == 1; }
        }

        /// <summary>
        /// Only isDone changes: progress stays 0 and the completed event is never raised, unlike
        /// the engine, which raises it when the request ends.
        /// </summary>
        internal void Complete()
        {
            Volatile.Write(ref done, 1);
        }
    }

    public class UploadHandler
    {
        public byte[] data { get; protected set; }
    }

    public class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data)
        {
            this.data = data;
        }
    }

    public class DownloadHandler
    {
        public byte[] data { get; internal set; }
    }

    public class DownloadHandlerBuffer : DownloadHandler
    {
    }
}
