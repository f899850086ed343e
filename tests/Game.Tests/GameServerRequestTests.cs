/*
 * Drives the game-server request behaviours end to end against the server object inherited from
 * ServerTest. Each test seeds the server's tables directly, then calls a behaviour through Call,
 * which passes an ok and an err callback and returns whichever of reply or error arrived. The PvP
 * tests read, claim and read again, so the second read sees the state the claim changed. The
 * survival test runs one room through traffic, join, trap, push and leave in that order, because
 * each step needs the room the earlier steps made. Device validation and world-boss replies arrive
 * later and are awaited with Wait.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BraroTo;
using BraroTo.Data;
using BraroTo.Message;
using BraroTo.Message.Impl.WorldBoss;
using GameDevWare.Serialization;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class GameServerRequestTests : ServerTest
    {
        [Fact]
        public void PvPScoreReadReturnsWhatTheServerHoldsAndAClaimRaisesTheCount()
        {
            // The first read must echo the seeded 340 and Silver, with claimed at 0 and ontime
            // true for a user who has not claimed yet.
            server.pvpScores["p1"] = new PvPUserScore { userId = "p1", pvpPoint = 340, badge = PvPBadge.Silver };
            RequestMananger requests = Singleton<RequestMananger>.Instance;

            var read = Call<ReadPvPUserScoreResponse>((ok, err) => requests.ReadPvPUserScoreBehaviour.ReadPvP("p1", ok, err)).reply;
            Assert.Equal((340, PvPBadge.Silver, 0, true), (read.mine.pvpPoint, read.mine.badge, read.claimed, read.ontime));

            // A claim by a known user is accepted and raises claimed from 0 to 1. The read that
            // follows shows the count was stored, not only returned.
            var claim = Call<ClaimPvPRewardResponse>((ok, err) => requests.ClaimPvPRewardBehaviour.ClaimPvPReward("p1", ok, err)).reply;
            Assert.True(claim.accept);
            Assert.Equal(1, claim.claimed);
            read = Call<ReadPvPUserScoreResponse>((ok, err) => requests.ReadPvPUserScoreBehaviour.ReadPvP("p1", ok, err)).reply;
            Assert.Equal(1, read.claimed);

            // An unknown user is refused inside a normal reply, with accept false and claimed 0,
            // not through the error callback.
            claim = Call<ClaimPvPRewardResponse>((ok, err) => requests.ClaimPvPRewardBehaviour.ClaimPvPReward("nobody", ok, err)).reply;
            Assert.Equal((false, 0), (claim.accept, claim.claimed));
        }

        [Fact]
        public void ABadStatusOrAFailedCallReachesTheErrorCallback()
        {
            RequestMananger requests = Singleton<RequestMananger>.Instance;
            // An empty or null user id gets a bad status, which reaches the error callback as the
            // literal text "Error".
            Assert.Equal("Error", Call<ReadPvPUserScoreResponse>((ok, err) => requests.ReadPvPUserScoreBehaviour.ReadPvP("", ok, err)).error);
            Assert.Equal("Error", Call<ClaimPvPRewardResponse>((ok, err) => requests.ClaimPvPRewardBehaviour.ClaimPvPReward(null, ok, err)).error);

            // With GAME_SERVER cleared the call fails before any status comes back, so the error
            // must be non-null yet differ from the bad-status "Error".
            Environment.SetEnvironmentVariable("GAME_SERVER", null);
            string error = Call<ReadPvPUserScoreResponse>((ok, err) => requests.ReadPvPUserScoreBehaviour.ReadPvP("p1", ok, err)).error;
            Assert.NotNull(error);
            Assert.NotEqual("Error", error);
        }

        [Fact]
        public void SurvivalTrafficJoinPushTrapAndLeaveRoundTrip()
        {
            // All five survival behaviours sit on one GameObject, and each is called directly
            // through Send.
            var go = new GameObject("Survival");
            var traffic = go.AddComponent<PvPSurvivalTrafficBehaviour>();
            var join = go.AddComponent<JoinPvPSurvivalBehaviour>();
            var push = go.AddComponent<PushDataPvPSurvivalBehaviour>();
            var trap = go.AddComponent<TrapPvPSurvivalBehaviour>();
            var leave = go.AddComponent<LeavePvPSurvivalBehaviour>();

            // Traffic groups players by score: 250 and 280 get the same rangeId and 20 gets
            // another, so player c is refused when joining the first range.
            int range = Call<PvPSurvivalTrafficResponse>((ok, err) => traffic.Send("a", 250, ok, err)).reply.rangeId;
            Assert.Equal(range, Call<PvPSurvivalTrafficResponse>((ok, err) => traffic.Send("b", 280, ok, err)).reply.rangeId);
            Assert.NotEqual(range, Call<PvPSurvivalTrafficResponse>((ok, err) => traffic.Send("c", 20, ok, err)).reply.rangeId);
            Assert.Equal("Error", Call<JoinPvPSurvivalResponse>((ok, err) => join.Send("c", "Cy", range, ok, err)).error);

            // B joins the room A opened, so both share roomId, the room holds 2 users in WAITING,
            // and B's point is the 280 sent in traffic.
            var joinedA = Call<JoinPvPSurvivalResponse>((ok, err) => join.Send("a", "Ann", range, ok, err)).reply;
            var joinedB = Call<JoinPvPSurvivalResponse>((ok, err) => join.Send("b", "Bo", range, ok, err)).reply;
            string roomId = joinedA.room.roomId;
            Assert.Equal((roomId, 280, 2, RoomStatus.WAITING), (joinedB.room.roomId, joinedB.point, joinedB.room.users.Count, joinedB.room.roomStatus));

            // b's trap is delivered on a's next push as trapId 4, with 2 alive and restrictWave 3
            // matching the wave a pushed.
            Assert.Null(Call<TrapPvPSurvivalResponse>((ok, err) => trap.Send(new PvPSurvivalTrap { id = "b", name = "Bo", trapId = 4 }, ok, err)).error);
            var pinged = Call<PushDataPvPSurvivalResponse>((ok, err) => push.Send(new PvPSurvivalUser { id = "a", wave = 3 }, roomId, ok, err)).reply;
            Assert.Equal((2, 3, 4), (pinged.room.alive, pinged.room.restrictWave, pinged.trap.trapId));
            // The trap is handed out once, so a's following push carries none.
            Assert.Null(Call<PushDataPvPSurvivalResponse>((ok, err) => push.Send(new PvPSurvivalUser { id = "a", wave = 4 }, roomId, ok, err)).reply.trap);
            // b pushing dead lowers alive from 2 to 1, and restrictWave stays 4 from a's last push
            // although b reports wave 2.
            pinged = Call<PushDataPvPSurvivalResponse>((ok, err) => push.Send(new PvPSurvivalUser { id = "b", wave = 2, dead = true }, roomId, ok, err)).reply;
            Assert.Equal((1, 4), (pinged.room.alive, pinged.room.restrictWave));

            // Leaving works once. A second leave, and any push from a player no longer in the
            // room, come back as "Error".
            Assert.NotNull(Call<LeavePvPSurvivalResponse>((ok, err) => leave.Send("a", roomId, ok, err)).reply);
            Assert.Equal("Error", Call<LeavePvPSurvivalResponse>((ok, err) => leave.Send("a", roomId, ok, err)).error);
            Assert.Equal("Error", Call<PushDataPvPSurvivalResponse>((ok, err) => push.Send(new PvPSurvivalUser { id = "a" }, roomId, ok, err)).error);
        }

        [Fact]
        public void ARefusedDeviceSeesTheServersMessageAndIsToldNoAfterClosingIt()
        {
            // ValidateBeforePlay reports through its callback, and a device that is not listed
            // gets true.
            DialogConfirm dialog = Host.Wire(Make<DialogConfirm>());
            var results = new List<bool>();
            RequestMananger.ValidateBeforePlay(results.Add);
            Assert.True(Wait(() => results.Count == 1));
            Assert.True(results[0]);

            // Listing this device's id makes validation show the message in the confirm dialog
            // with Yes hidden after a frame, and nothing is reported until No is pressed, which
            // adds false.
            server.refusedDevices[SyncUtils.GetDeviceId()] = "Banned from PvP";
            RequestMananger.ValidateBeforePlay(results.Add);
            Assert.True(Wait(() => dialog.txtMessage.text == "Banned from PvP"));
            Host.Step();
            Assert.False(dialog.btnYes.gameObject.activeSelf);
            Assert.Single(results);
            dialog.btnNo.onClick.Invoke();
            Assert.Equal(new[] { true, false }, results);
        }

        [Fact]
        public void WorldBossRequestsHandTheirReplyToRes()
        {
            // Res receives the raw reply stream, so the test decodes each reply with MsgPack
            // itself.
            var replies = new List<GameServer.WorldBossReply>();
            TestScripts scripts = Singleton<TestScripts>.Instance;
            scripts.Res = stream => replies.Add(MsgPack.Deserialize<GameServer.WorldBossReply>(stream));
            // Each request is awaited before the next, so replies[0] is the config read, carrying
            // worldBossId with joined 0, and replies[1] is the join, with joined 1.
            scripts.Request(new ReadWorldBossConfigRequest(), null, AbiRequestType.READ_WORLD_BOSS_CONFIG);
            Assert.True(Wait(() => replies.Count == 1));
            scripts.Request(new JoinWorldBossRequest(), null, AbiRequestType.JOIN_WORLD_BOSS);
            Assert.True(Wait(() => replies.Count == 2));
            Assert.Equal((server.worldBossId, 0, 1), (replies[0].id, replies[0].joined, replies[1].joined));
        }
    }
}
