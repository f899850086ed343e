// Stand-in for the clan server's point contributions: it adds each member's points to their total.
using System.Collections.Generic;
using Clan;

namespace GameServer
{
    public sealed partial class Server
    {
        readonly Dictionary<string, int> clanPoints = new Dictionary<string, int>();

        void AddClanPoint()
        {
            On<ContributeClanPointRequest>(ClanRequestType.CONTRIBUTE_CLAN_POINT, r =>
            {
                if (string.IsNullOrEmpty(r.id) || r.point < 0) return new ContributeClanPointResponse { status = DataInvalid };
                int total;
                clanPoints.TryGetValue(r.id, out total);
                clanPoints[r.id] = total + r.point;
                return new ContributeClanPointResponse { point = total + r.point };
            });
        }
    }
}
