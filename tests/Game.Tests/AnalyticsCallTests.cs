/*
 * Checks analytics calls against the test server. A user engagement send must post a request whose
 * fields match its arguments, and its callback must get the reply code. The tests expect -1 for an
 * id with no first open and 0 after one. FirstOpen posts a first-open request and waits until the
 * server has recorded it. The tests read server.received to see what was sent, and use failNext
 * and Dispose to make calls fail.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class AnalyticsCallTests : ServerTest
    {
        void FirstOpen(string id)
        {
            // Counting before the post lets the wait below notice this request even when earlier
            // ones are already recorded.
            int before = server.received.Count;
            Make<ARRequestBehaviour<FirstOpenRequest, FirstOpenResponse>>().PostRequest(new FirstOpenRequest { id = id, os = "android" });
            Assert.True(Wait(() => server.received.Count > before));
        }

        [Fact]
        public void EngagementReachesTheServerWithItsFieldsAndTheReplyReachesTheCallback()
        {
            var results = new List<int>();
            var engagement = Make<UserEngagementBehaviour>();
            // This send for u1 comes before any first open, so the callback is expected to get -1.
            engagement.Send("u1", "android", "VN", "organic", 7, results.Add);
            Assert.True(Wait(() => results.Count == 1));
            // Single also proves that this engagement is the only request the server has seen so
            // far.
            var sent = Assert.IsType<UserEngagementRequest>(server.received.Single());
            Assert.Equal(("u1", "android", "VN", "organic", 7, ARRequestType.USER_ENGAGEMENT), (sent.id, sent.os, sent.country, sent.campaign, sent.engageId, sent.type));
            Assert.Equal(-1, results[0]);

            FirstOpen("u1");
            engagement.Send("u1", "android", "VN", "organic", 8, results.Add);
            Assert.True(Wait(() => results.Count == 2));
            Assert.Equal(0, results[1]);
        }

        [Fact]
        public void AFailedCallGoesToOnErrorOrIsRetriedUpToItsLimit()
        {
            FirstOpen("u2");
            var results = new List<int>();
            var engagement = Make<UserEngagementBehaviour>();
            // failNext = 1 fails the next request once; Send does not retry it, so the callback
            // gets -1 and OnError logs the 503 status line.
            server.failNext = 1;
            engagement.Send("u2", "ios", "US", "ads", 1, results.Add);
            Assert.True(Wait(() => results.Count == 1));
            Assert.Equal(-1, results[0]);
            Assert.Contains(Debug.errors, e => e.ToString().StartsWith("OnError HTTP/1.1 503"));

            server.failNext = 1;
            // With the two extra arguments the failed attempt is retried, so the callback gets 0
            // and the server records just one engagement, the one with engageId 2.
            engagement.PostRequest(new UserEngagementRequest { id = "u2", engageId = 2 }, 10, 2);
            Assert.True(Wait(() => results.Count == 2));
            Assert.Equal(0, results[1]);
            Assert.Equal(2, server.received.OfType<UserEngagementRequest>().Single().engageId);

            // With the server gone every attempt fails, yet the callback is still reached, with
            // -1.
            server.Dispose();
            engagement.Send("u2", "ios", "US", "ads", 3, results.Add);
            Assert.True(Wait(() => results.Count == 3));
            Assert.Equal(-1, results[2]);
        }
    }
}
