/*
 * Holds one user's profile score as plain get/set properties with no logic of their own.
 */
namespace BraroTo.Data
{
    /// <summary>
    /// A user's profile score as the server keeps it.
    /// </summary>
    public class UserScore
    {
        public string id { get; set; }
        public string nickname { get; set; }
        public string country { get; set; }
        public int endless { get; set; }
        public int level { get; set; }
        public int stars { get; set; }
        public int combat { get; set; }
        public int limit { get; set; }
        public int power { get; set; }
        public int mainShip { get; set; }
        public int pvpPoint { get; set; }
        /// <summary>
        /// spaceShips and cards are long, unlike the other counts, so their values may go past the
        /// int range.
        /// </summary>
        public long spaceShips { get; set; }
        public int miniShips { get; set; }
        public long cards { get; set; }
        public int vip { get; set; }
        public string clanName { get; set; }
        public int clanAvatar { get; set; }
        public bool clanAvatarVip { get; set; }
        public int winRate { get; set; }
    }
}
