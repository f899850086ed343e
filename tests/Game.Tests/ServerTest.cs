using System;
using System.Threading;
using UnityEngine;

namespace Game.Tests
{
    /// A test with the game-server stand-in running and GAME_SERVER pointing at it.
    public abstract class ServerTest : EngineTest, IDisposable
    {
        protected readonly GameServer.Server server = GameServer.Server.Start();

        protected ServerTest()
        {
            Environment.SetEnvironmentVariable("GAME_SERVER", server.Address);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("GAME_SERVER", null);
            server.Dispose();
        }

        /// Runs frames until the condition holds; replies arrive in real time, so each frame waits a little.
        protected static bool Wait(Func<bool> condition)
        {
            return Host.RunUntil(() => { Thread.Sleep(2); return condition(); }, 60);
        }

        /// Sends through a request component's (reply, error) callbacks and waits for one of them.
        protected static (T reply, string error) Call<T>(Action<Action<T>, Action<string>> send) where T : class
        {
            T reply = null;
            string error = null;
            send(r => reply = r, e => error = e);
            Wait(() => reply != null || error != null);
            return (reply, error);
        }
    }
}
