// Stand-in for the game server's event calls: pushes keep each player's coins and level per event,
// and answer the event's leaderboard (most coins first, then the higher level); the award check and
// claim give the player's final rank, the top 20 being rewarded once each.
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

        void AddEvents()
        {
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
