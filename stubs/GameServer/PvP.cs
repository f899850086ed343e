// Stand-in for the game server's PvP calls: score reads, season reward claims and the device
// privilege check. Scores and refused devices are what the server holds (a host fills them); claims
// are counted per user.
using System;
using System.Collections.Generic;
using BraroTo.Data;
using BraroTo.Message;

namespace GameServer
{
    public sealed partial class Server
    {
        const int MaxSeasonClaims = 15;

        public readonly Dictionary<string, PvPUserScore> pvpScores = new Dictionary<string, PvPUserScore>();
        /// Devices refused PvP, with the message the server gives them.
        public readonly Dictionary<string, string> refusedDevices = new Dictionary<string, string>();
        readonly bool seasonEnabled = true;
        readonly DateTime seasonEnd = DateTime.UtcNow.AddDays(7), nextSeason = DateTime.UtcNow.AddDays(8);
        readonly Dictionary<string, int> claims = new Dictionary<string, int>();

        void AddPvP()
        {
            On<ReadPvPUserScoreRequest>(AbiRequestType.READ_PVP_USER_SCORE, r =>
            {
                if (string.IsNullOrEmpty(r.id)) return new ReadPvPUserScoreResponse { status = DataInvalid };
                PvPUserScore mine;
                pvpScores.TryGetValue(r.id, out mine);
                return new ReadPvPUserScoreResponse
                {
                    mine = mine,
                    enable = seasonEnabled,
                    ontime = DateTime.UtcNow < seasonEnd,
                    tillEndMs = new DateTimeOffset(seasonEnd).ToUnixTimeMilliseconds(),
                    tillNextMs = new DateTimeOffset(nextSeason).ToUnixTimeMilliseconds(),
                    claimed = Claimed(r.id)
                };
            });
            On<ClaimPvPRewardRequest>(AbiRequestType.CLAIM_PVP_REWARD, r =>
            {
                if (string.IsNullOrEmpty(r.id)) return new ClaimPvPRewardResponse { status = DataInvalid };
                bool accept = pvpScores.ContainsKey(r.id) && Claimed(r.id) < MaxSeasonClaims;
                if (accept) claims[r.id] = Claimed(r.id) + 1;
                return new ClaimPvPRewardResponse { accept = accept, claimed = Claimed(r.id) };
            });
            On<ValidatePvPPrivilegeRequest>(AbiRequestType.VALIDATE_PVP_PRIVILEGE, r =>
            {
                string msg;
                bool refused = refusedDevices.TryGetValue(r.deviceId ?? "", out msg);
                return new ValidatePvPPrivilegeResponse { valid = !refused, msg = msg };
            });
        }

        int Claimed(string id)
        {
            int n;
            return claims.TryGetValue(id, out n) ? n : 0;
        }
    }
}
