// Stand-in for the clan server's clan boss calls: each clan has one boss with its hp in parts, the
// hour it starts each day (sent and kept in UTC+7, as the game sends it) and each member's damage,
// which makes the top list. A fight lasts ClanBossFightHours from the start hour; a member has
// ClanBossFreeTurns free joins.
using System;
using System.Collections.Generic;
using System.Linq;
using Clan;

namespace GameServer
{
    public sealed partial class Server
    {
        const int ClanBossFightHours = 2, ClanBossFreeTurns = 3;

        /// The clans' bosses by clan id, made on first use.
        public readonly Dictionary<int, ClanBossRoom> clanBosses = new Dictionary<int, ClanBossRoom>();

        public class ClanBossRoom
        {
            public int startHour = 20;
            public long[] startHp = { 600000, 400000 };
            public long[] currHp = { 600000, 400000 };
            public readonly Dictionary<string, TopClanBossRecord> damage = new Dictionary<string, TopClanBossRecord>();
            public readonly Dictionary<string, int> joins = new Dictionary<string, int>();
        }

        void AddClanBoss()
        {
            On<ClanBossRequest>(ClanRequestType.READ_CLAN_BOSS_CONFIG, r => ClanBossConfig(r));
            On<ClanBossRequest>(ClanRequestType.JOIN_CLAN_BOSS, r =>
            {
                if (string.IsNullOrEmpty(r.id)) return new ClanBossConfigResponse { status = DataInvalid };
                ClanBossRoom room = ClanBoss(r.clanId);
                room.joins[r.id] = Joins(room, r.id) + 1;
                return ClanBossConfig(r);
            });
            On<ClanBossRequest>(ClanRequestType.DAMAGE_CLAN_BOSS, r =>
            {
                ClanBossRoom room = ClanBoss(r.clanId);
                if (string.IsNullOrEmpty(r.id) || r.damage == null || r.damage.Length != room.currHp.Length || r.damage.Any(d => d < 0))
                    return new ClanBaseResponse { status = DataInvalid };
                for (int i = 0; i < r.damage.Length; i++)
                    room.currHp[i] = Math.Max(0, room.currHp[i] - r.damage[i]);
                TopClanBossRecord member;
                if (!room.damage.TryGetValue(r.id, out member))
                    room.damage[r.id] = member = new TopClanBossRecord { userId = r.id, clanId = r.clanId };
                member.name = r.name;
                member.score += r.damage.Sum();
                return new ClanBaseResponse();
            });
            On<ClanBossRequest>(ClanRequestType.READ_TOP_CLAN_BOSS, r => new ReadTopClanBossResponse
            {
                top = ClanBoss(r.clanId).damage.Values.OrderByDescending(m => m.score).ToList()
            });
            On<ClanBossRequest>(ClanRequestType.MODIFY_CLAN_BOSS, r =>
            {
                if (r.hour < 0 || r.hour > 23) return new ClanBaseResponse { status = DataInvalid };
                ClanBoss(r.clanId).startHour = r.hour;
                return new ClanBaseResponse();
            });
        }

        ClanBossRoom ClanBoss(int clanId)
        {
            ClanBossRoom room;
            if (!clanBosses.TryGetValue(clanId, out room))
                clanBosses[clanId] = room = new ClanBossRoom();
            return room;
        }

        static int Joins(ClanBossRoom room, string id)
        {
            int joins;
            room.joins.TryGetValue(id ?? "", out joins);
            return joins;
        }

        /// The fight now on, or else the next one today.
        ClanBossConfigResponse ClanBossConfig(ClanBossRequest r)
        {
            ClanBossRoom room = ClanBoss(r.clanId);
            DateTime now = DateTime.UtcNow;
            DateTime begin = now.Date.AddHours((room.startHour + 17) % 24);
            if (begin > now && begin.AddDays(-1).AddHours(ClanBossFightHours) > now)
                begin = begin.AddDays(-1);
            TopClanBossRecord member;
            room.damage.TryGetValue(r.id ?? "", out member);
            return new ClanBossConfigResponse
            {
                boss = new ClanBossInfo
                {
                    bossId = "clanboss" + r.clanId,
                    clanId = r.clanId,
                    beginTime = new DateTimeOffset(begin).ToUnixTimeMilliseconds(),
                    endTime = new DateTimeOffset(begin.AddHours(ClanBossFightHours)).ToUnixTimeMilliseconds(),
                    bossType = 1,
                    startHp = room.startHp,
                    currHp = room.currHp
                },
                freeTurn = Math.Max(0, ClanBossFreeTurns - Joins(room, r.id)),
                score = member == null ? 0 : member.score
            };
        }
    }
}
