// Stand-in for the clan server's clan record calls: the clans it holds (a host fills clans and
// clanOf, the clan of each member) read by clan id, or by a member when the id is 0.
using System.Collections.Generic;
using Clan;

namespace GameServer
{
    public sealed partial class Server
    {
        public readonly Dictionary<int, ReadFullClanInfoResponse> clans = new Dictionary<int, ReadFullClanInfoResponse>();
        public readonly Dictionary<string, int> clanOf = new Dictionary<string, int>();

        void AddClan()
        {
            On<ReadFullClanInfoRequest>(ClanRequestType.READ_FULL_CLAN_INFO, r =>
            {
                int id = r.clanId;
                if (id == 0 && r.userId != null) clanOf.TryGetValue(r.userId, out id);
                ReadFullClanInfoResponse clan;
                return clans.TryGetValue(id, out clan) ? clan : new ReadFullClanInfoResponse { status = DataInvalid };
            });
        }
    }
}
