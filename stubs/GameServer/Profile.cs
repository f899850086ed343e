// Stand-in for the game server's profile calls and the Facebook graph pictures: a profile is one the
// server holds (a host fills profiles), ranked by PvP points over all and within its country; the PvP
// history is the list held for the user; a picture is a blank image.
using System;
using System.Collections.Generic;
using System.Linq;
using BraroTo.Data;
using BraroTo.Message;
using BraroTo.Message.Impl;

namespace GameServer
{
    public sealed partial class Server
    {
        /// A blank 1x1 PNG.
        static readonly byte[] blankPicture = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg==");

        public readonly Dictionary<string, UserScore> profiles = new Dictionary<string, UserScore>();
        public readonly Dictionary<string, List<PvPUserHistory>> pvpHistories = new Dictionary<string, List<PvPUserHistory>>();

        void AddProfile()
        {
            On<GetUserScoreRequest>(AbiRequestType.GET_USER_SCORE, r =>
            {
                UserScore user;
                if (r.id == null || !profiles.TryGetValue(r.id, out user)) return new GetUserScoreResponse { status = DataInvalid };
                return new GetUserScoreResponse
                {
                    user = user,
                    rankGlobal = (profiles.Values.Count(p => p.pvpPoint > user.pvpPoint) + 1).ToString(),
                    rankCountry = (profiles.Values.Count(p => p.country == user.country && p.pvpPoint > user.pvpPoint) + 1).ToString()
                };
            });
            On<ReadUserPvPHistoryRequest>(AbiRequestType.READ_PVP_USER_HISTORY, r =>
            {
                List<PvPUserHistory> histories;
                if (r.id == null || !pvpHistories.TryGetValue(r.id, out histories)) histories = new List<PvPUserHistory>();
                return new ReadUserPvPHistoryResponse { histories = histories };
            });
        }

        /// A graph picture path (/{id}/picture): the blank picture, the path kept as received.
        byte[] Picture(string path)
        {
            received.Add(path);
            return blankPicture;
        }
    }
}
