// Stand-in for the game server's arena matching: it answers the index of the rooms a run matches.
// Runs with the same wins and in the same combat-power band share an index; a run with no heart left
// cannot match.
using System;
using BraroTo.Message;

namespace GameServer
{
    public sealed partial class Server
    {
        const int ArenaCpBand = 5000, ArenaCpBands = 10;

        void AddArena()
        {
            On<PvPArenaMatchingRequest>(AbiRequestType.PVP_ARENA_MATCHING, r =>
            {
                if (string.IsNullOrEmpty(r.id) || r.win < 0 || r.heart <= 0 || r.cp < 0)
                    return new PvPArenaMatchingResponse { status = DataInvalid };
                return new PvPArenaMatchingResponse { index = r.win * ArenaCpBands + Math.Min(r.cp / ArenaCpBand, ArenaCpBands - 1) };
            });
        }
    }
}
