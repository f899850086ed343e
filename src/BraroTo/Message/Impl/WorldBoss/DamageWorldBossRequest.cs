/*
 * A world-boss damage request, tagged DAMAGE_WORLD_BOSS by its base constructor and carrying a
 * WorldBossUser in user.
 */
using ObriVan;

namespace BraroTo.Message.Impl.WorldBoss
{
    public class DamageWorldBossRequest : BaseRequest
    {
        public DamageWorldBossRequest() : base(AbiRequestType.DAMAGE_WORLD_BOSS)
        {
        }

        public WorldBossUser user { get; set; }
    }
}
