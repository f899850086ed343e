// Stand-in for the game server's arena matching. It keeps each player's last run (wins, hearts,
// combat power) and answers the index of the rooms the run matches: runs with the same wins and in
// the same combat-power band share an index. A run with no heart left cannot match.
using System;
using System.Collections.Generic;
using BraroTo.Message;

namespace GameServer
{
    public sealed partial class Server
    {
        const int ArenaCpBand = 5000, ArenaCpBands = 10;

        public readonly Dictionary<string, PvPArenaMatchingRequest> arenaRuns = new Dictionary<string, PvPArenaMatchingRequest>();

        void AddArena()
        {
            On<PvPArenaMatchingRequest>(AbiRequestType.PVP_ARENA_MATCHING, r =>
            {
                if (string.IsNullOrEmpty(r.id) || r.win < 0 || r.heart <= 0 || r.cp < 0)
                    return new PvPArenaMatchingResponse { status = DataInvalid };
                arenaRuns[r.id] = r;
                return new PvPArenaMatchingResponse { index = r.win * ArenaCpBands + Math.Min(r.cp / ArenaCpBand, ArenaCpBands - 1) };
            });
        }
    }
}
