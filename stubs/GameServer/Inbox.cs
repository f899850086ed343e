// Stand-in for the game server's inbox (mail) calls and clan point contributions. The mail is what
// the server holds (a host fills it): a mail with a receiverId is that player's, one without is a
// system mail for every player. A player reads or deletes a mail of theirs or a system mail (one read
// flag for all players), and sends one to another player. Contributed clan points are summed per user.
using System.Collections.Generic;
using System.Linq;
using Clan;

namespace GameServer
{
    public sealed partial class Server
    {
        public readonly List<Inbox> mail = new List<Inbox>();
        public readonly Dictionary<string, int> clanPoints = new Dictionary<string, int>();

        void AddInbox()
        {
            On<CountUnreadInboxRequest>(ClanRequestType.COUNT_UNREAD_INBOX, r => new CountUnreadInboxResponse
            {
                unreadInbox = string.IsNullOrEmpty(r.userId) ? 0 : mail.Count(m => m.receiverId == r.userId && !m.read),
                unreadGlobal = mail.Count(m => string.IsNullOrEmpty(m.receiverId) && !m.read)
            });
            On<FetchReceivedInboxRequest>(ClanRequestType.FETCH_RECEIVED_INBOX, r =>
            {
                if (string.IsNullOrEmpty(r.userId)) return new FetchReceivedInboxResponse { status = DataInvalid };
                List<Inbox> mine = Newest(m => m.receiverId == r.userId);
                return new FetchReceivedInboxResponse { records = Page(mine, r.skip, r.limit), total = mine.Count };
            });
            On<FetchGlobalInboxRequest>(ClanRequestType.FETCH_GLOBAL_INBOX, r =>
            {
                List<Inbox> global = Newest(m => string.IsNullOrEmpty(m.receiverId));
                return new FetchGlobalInboxResponse { records = Page(global, r.skip, r.limit), total = global.Count };
            });
            On<ReadInboxRequest>(ClanRequestType.READ_INBOX, r =>
            {
                Inbox inbox = Held(r.userId, r.ibId);
                if (inbox == null) return new ReadInboxResponse { status = DataInvalid };
                inbox.read = true;
                return new ReadInboxResponse();
            });
            On<DeleteInboxRequest>(ClanRequestType.DELETE_INBOX, r =>
                mail.Remove(Held(r.userId, r.ibId)) ? new DeleteInboxResponse() : new DeleteInboxResponse { status = DataInvalid });
            On<SendInboxRequest>(ClanRequestType.SEND_INBOX, r =>
            {
                if (r.data == null || string.IsNullOrEmpty(r.data.receiverId)) return new SendInboxResponse { status = DataInvalid };
                r.data.ibId = System.Guid.NewGuid().ToString();
                r.data.createdTime = NowMs();
                mail.Add(r.data);
                return new SendInboxResponse();
            });
            On<ContributeClanPointRequest>(ClanRequestType.CONTRIBUTE_CLAN_POINT, r =>
            {
                if (string.IsNullOrEmpty(r.userId) || r.point <= 0) return new ContributeClanPointResponse { status = DataInvalid };
                int points;
                clanPoints.TryGetValue(r.userId, out points);
                clanPoints[r.userId] = points + r.point;
                return new ContributeClanPointResponse();
            });
        }

        List<Inbox> Newest(System.Func<Inbox, bool> match)
        {
            return mail.Where(match).OrderByDescending(m => m.createdTime).ToList();
        }

        Inbox Held(string userId, string ibId)
        {
            return mail.Find(m => m.ibId == ibId && (string.IsNullOrEmpty(m.receiverId) || m.receiverId == userId));
        }

        static List<Inbox> Page(List<Inbox> list, int skip, int limit)
        {
            return list.Skip(skip).Take(limit).ToList();
        }
    }
}
