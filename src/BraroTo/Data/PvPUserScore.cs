/*
 * Holds one player's PvP standing as the server sends it: points, stars, rank and badge.
 * UIPVPReward reads pvpPoint from it, and ToString joins every field into one line for logs.
 */
using UnityEngine;

namespace BraroTo.Data
{
    public class PvPUserScore
    {
        public string id { set; get; }
        public string nickname { set; get; }
        public string userId { set; get; }
        public int pvpPoint { set; get; }
        public int stars { set; get; }
        public int rank { set; get; }
        public PvPBadge badge { set; get; }

        public override string ToString()
        {
            return "PvPUserScore [id=" + id + ", nickname=" + nickname + ", userId=" + userId + ", pvpPoint=" + pvpPoint + ", stars=" + stars + ", rank=" + rank + ", badge=" + badge + "]";
        }
    }
}
