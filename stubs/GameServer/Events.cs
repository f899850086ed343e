// Stand-in for the game server's event calls: pushes keep each player's coins and level per event,
// and answer the event's leaderboard (most coins first, then the higher level); the award check and
// claim give the player's final rank, the top 20 being rewarded once each. The event info is worked
// out from the schedule the host sets, and the endless board from the endless scores the host holds.
using System;
using System.Collections.Generic;
using System.Linq;
using BraroTo.Data;
using BraroTo.Message;

namespace GameServer
{
    public sealed partial class Server
    {
        const int EventBoardSize = 50, RewardedRanks = 20;

        readonly Dictionary<string, Dictionary<string, TopEventRecord>> eventScores = new Dictionary<string, Dictionary<string, TopEventRecord>>();
        readonly HashSet<string> eventClaims = new HashSet<string>();
        /// Host side: the event's schedule; with no name there is no event.
        public string eventName;
        public DateTimeOffset eventStart, eventEnd;
        /// Host side: the endless scores the board is read from.
        public readonly List<UserEndless> endlessScores = new List<UserEndless>();

        void AddEvents()
        {
            On<GetEventInfoRequest>(AbiRequestType.GET_EVENT_INFO, r =>
            {
                DateTimeOffset now = DateTimeOffset.UtcNow;
                int phase = eventName == null ? 0 : now < eventStart ? 1 : now < eventEnd ? 2 : 3;
                DateTimeOffset next = phase == 1 ? eventStart : phase == 2 ? eventEnd : now;
                return new GetEventInfoResponse { nameEvent = eventName, phase = phase, seconds = (int)(next - now).TotalSeconds };
            });
            On<ReadTopEndlessRequest>(AbiRequestType.READ_TOP_ENDLESS, r =>
                new ReadTopEndlessResponse { top = endlessScores.OrderByDescending(s => s.hightWave).ThenBy(s => s.Second).ToList() });
            On<PushEventRequest>(AbiRequestType.PUSH_EVENT, r =>
            {
                if (string.IsNullOrEmpty(r.id)) return new PushEventResponse { status = DataInvalid };
                EventScores(r.nameEvent)[r.id] = new TopEventRecord { userId = r.id, name = r.name, coin = r.coin, level = r.level };
                return new PushEventResponse { top = EventBoard(r.nameEvent).Take(EventBoardSize).ToList() };
            });
            On<GetAwardEventRequest>(AbiRequestType.GET_AWARD_EVENT, r =>
                new GetAwardEventResponse { status = (int)AwardState(r.id, r.nameEvent), rank = EventRank(r.id, r.nameEvent) });
            On<ClaimAwardEventRequest>(AbiRequestType.CLAIM_AWARD_EVENT, r =>
            {
                EventStt state = AwardState(r.id, r.nameEvent);
                if (state == EventStt.OK) eventClaims.Add(r.nameEvent + "/" + r.id);
                return new BaseResponse { status = (int)state };
            });
        }

        Dictionary<string, TopEventRecord> EventScores(string nameEvent)
        {
            Dictionary<string, TopEventRecord> scores;
            if (!eventScores.TryGetValue(nameEvent ?? "", out scores)) eventScores[nameEvent ?? ""] = scores = new Dictionary<string, TopEventRecord>();
            return scores;
        }

        IEnumerable<TopEventRecord> EventBoard(string nameEvent)
        {
            return EventScores(nameEvent).Values.OrderByDescending(s => s.coin).ThenByDescending(s => s.level);
        }

        int EventRank(string id, string nameEvent)
        {
            return EventBoard(nameEvent).TakeWhile(s => s.userId != id).Count() + 1;
        }

        EventStt AwardState(string id, string nameEvent)
        {
            if (string.IsNullOrEmpty(id)) return EventStt.DATA_INVALID;
            if (!EventScores(nameEvent).ContainsKey(id) || EventRank(id, nameEvent) > RewardedRanks) return EventStt.REWARD_NOT_FOUND;
            return eventClaims.Contains(nameEvent + "/" + id) ? EventStt.HAD_REWARDED : EventStt.OK;
        }
    }
}
