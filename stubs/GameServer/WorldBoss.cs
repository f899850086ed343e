// Stand-in for the game server's world boss calls: the config read answers the boss the server runs
// and how many joins it has counted; a join counts one more.
using BraroTo.Message;
using BraroTo.Message.Impl.WorldBoss;

namespace GameServer
{
    /// The server's world boss reply.
    public class WorldBossReply : BaseResponse
    {
        public string id { get; set; }
        public long hp { get; set; }
        public int joined { get; set; }
    }

    public sealed partial class Server
    {
        public readonly string worldBossId = "boss1";
        readonly long worldBossHp = 1000000;
        int worldBossJoins;

        void AddWorldBoss()
        {
            On<ReadWorldBossConfigRequest>(AbiRequestType.READ_WORLD_BOSS_CONFIG, r => WorldBoss());
            On<JoinWorldBossRequest>(AbiRequestType.JOIN_WORLD_BOSS, r =>
            {
                worldBossJoins++;
                return WorldBoss();
            });
        }

        WorldBossReply WorldBoss()
        {
            return new WorldBossReply { id = worldBossId, hp = worldBossHp, joined = worldBossJoins };
        }
    }
}
