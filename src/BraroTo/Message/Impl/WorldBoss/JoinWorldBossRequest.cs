/*
 * Joins the world boss; the request carries only its JOIN_WORLD_BOSS type.
 */
namespace BraroTo.Message.Impl.WorldBoss
{
    public class JoinWorldBossRequest : BaseRequest
    {
        public JoinWorldBossRequest() : base(AbiRequestType.JOIN_WORLD_BOSS)
        {
        }
    }
}
