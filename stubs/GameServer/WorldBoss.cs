// Stand-in for the game server's world boss calls: the config read answers the boss the server runs,
// its hp left and how many joins it has counted; a join counts one more; a damage push takes the
// turn's damage off the boss and adds it to the player's total.
using System;
using System.Collections.Generic;
using BraroTo.Message;
using BraroTo.Message.Impl.WorldBoss;

namespace GameServer
{
    /// The server's world boss reply.
    public class WorldBossReply : BaseResponse
    {
        public string id { get; set; }
        public int bossType { get; set; }
        public long startHp { get; set; }
        public long currHp { get; set; }
        public int joined { get; set; }
    }

    public sealed partial class Server
    {
        public readonly string worldBossId = "boss1";
        public int worldBossType = 1;
        readonly long worldBossHp = 1000000;
        long worldBossDamage;
        int worldBossJoins;
        /// Each player's damage on the world boss, by user id.
        public readonly Dictionary<string, long> worldBossTotals = new Dictionary<string, long>();

        void AddWorldBoss()
        {
            On<ReadWorldBossConfigRequest>(AbiRequestType.READ_WORLD_BOSS_CONFIG, r => WorldBoss());
            On<JoinWorldBossRequest>(AbiRequestType.JOIN_WORLD_BOSS, r =>
            {
                worldBossJoins++;
                return WorldBoss();
            });
            On<DamageWorldBossRequest>(AbiRequestType.DAMAGE_WORLD_BOSS, r =>
            {
                if (r.user == null || string.IsNullOrEmpty(r.user.id) || r.user.bossId != worldBossId || r.user.damage < 0)
                    return new BaseResponse { status = DataInvalid };
                long total;
                worldBossTotals.TryGetValue(r.user.id, out total);
                worldBossTotals[r.user.id] = total + r.user.damage;
                worldBossDamage += r.user.damage;
                return new BaseResponse();
            });
        }

        WorldBossReply WorldBoss()
        {
            return new WorldBossReply
            {
                id = worldBossId,
                bossType = worldBossType,
                startHp = worldBossHp,
                currHp = Math.Max(0, worldBossHp - worldBossDamage),
                joined = worldBossJoins
            };
        }
    }
}
