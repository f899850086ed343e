/*
 * Asks for the world boss configuration; the request carries only its READ_WORLD_BOSS_CONFIG type.
 */
namespace BraroTo.Message.Impl.WorldBoss
{
    public class ReadWorldBossConfigRequest : BaseRequest
    {
        public ReadWorldBossConfigRequest() : base(AbiRequestType.READ_WORLD_BOSS_CONFIG)
        {
        }
    }
}
