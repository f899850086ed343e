// Stand-in for the game's servers (analytics, game and clan servers): one HttpListener on 127.0.0.1 at
// a free port. It decodes each MessagePack request the scripts send and answers with the reply type
// the scripts expect, built from the request and from what earlier requests stored. A host starts it
// and points GAME_SERVER at Address; the area files beside this one hold the handlers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using BraroTo.Message;
using MessagePack;
using MessagePack.Resolvers;

namespace GameServer
{
    public sealed partial class Server : IDisposable
    {
        static readonly MessagePackSerializerOptions options = ContractlessStandardResolver.Options;
        const int DataInvalid = -1;

        readonly HttpListener listener = new HttpListener();
        readonly object gate = new object();
        readonly Dictionary<int, Func<byte[], object>> analyticsCalls = new Dictionary<int, Func<byte[], object>>();
        readonly Dictionary<int, Func<byte[], object>> gameCalls = new Dictionary<int, Func<byte[], object>>();

        public string Address { get; private set; }
        /// The requests decoded so far, in arrival order.
        public readonly List<object> received = new List<object>();
        /// Host side: the next this many requests are answered 503 without being read.
        public int failNext;

        public static Server Start()
        {
            var server = new Server();
            for (int attempt = 0; ; attempt++)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                server.Address = "http://127.0.0.1:" + port;
                server.listener.Prefixes.Clear();
                server.listener.Prefixes.Add(server.Address + "/");
                try
                {
                    server.listener.Start();
                    break;
                }
                catch (HttpListenerException) when (attempt < 5)
                {
                }
            }
            Task.Run(server.Listen);
            return server;
        }

        Server()
        {
            AddAnalytics();
            AddPvP();
            AddSurvival();
            AddWorldBoss();
            AddClanBoss();
            AddArena();
            AddInbox();
            AddEvents();
            AddProfile();
            AddClan();
        }

        public void Dispose()
        {
            listener.Close();
        }

        async Task Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                Answer(context);
            }
        }

        void Answer(HttpListenerContext context)
        {
            var body = new MemoryStream();
            context.Request.InputStream.CopyTo(body);
            byte[] reply = new byte[0];
            lock (gate)
            {
                if (failNext > 0)
                {
                    failNext--;
                    context.Response.StatusCode = 503;
                }
                else
                {
                    var calls = context.Request.Url.AbsolutePath.Contains("/robin/") ? analyticsCalls : gameCalls;
                    Func<byte[], object> call;
                    if (context.Request.HttpMethod == "GET" && context.Request.Url.AbsolutePath.EndsWith("/picture"))
                        reply = Picture(context.Request.Url.AbsolutePath);
                    else if (body.Length > 0 && calls.TryGetValue(TypeOf(body.ToArray()), out call))
                    {
                        object response = call(body.ToArray());
                        reply = MessagePackSerializer.Serialize(response.GetType(), response, options);
                    }
                    else
                        context.Response.StatusCode = 400;
                }
            }
            context.Response.OutputStream.Write(reply, 0, reply.Length);
            context.Response.Close();
        }

        static int TypeOf(byte[] body)
        {
            var map = MessagePackSerializer.Deserialize<Dictionary<string, object>>(body, options);
            object type;
            return map.TryGetValue("type", out type) ? Convert.ToInt32(type) : -1;
        }

        void On<Req>(Dictionary<int, Func<byte[], object>> calls, int type, Func<Req, object> handle)
        {
            calls[type] = body =>
            {
                Req request = MessagePackSerializer.Deserialize<Req>(body, options);
                received.Add(request);
                return handle(request);
            };
        }

        void On<Req>(AbiRequestType type, Func<Req, object> handle)
        {
            On(gameCalls, (int)type, handle);
        }

        void On<Req>(Clan.ClanRequestType type, Func<Req, object> handle)
        {
            On(gameCalls, (int)type, handle);
        }

        static long NowMs()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }
    }
}
