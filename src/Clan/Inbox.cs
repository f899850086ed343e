namespace Clan
{
    /// <summary>
    /// One mail: sent to a player (receiverId), or to every player when receiverId is empty (system
    /// mail). createdTime is in Unix milliseconds.
    /// </summary>
    public class Inbox
    {
        public string ibId;
        public string senderId;
        public string senderName;
        public string receiverId;
        public string title;
        public string content;
        public long createdTime;
        public bool read;
    }
}
