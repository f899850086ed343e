// Stand-in for the game's analytics server: FIRST_OPEN registers an install id; the other calls are
// accepted only for a registered id.
using System.Collections.Generic;

namespace GameServer
{
    public sealed partial class Server
    {
        readonly HashSet<string> installs = new HashSet<string>();

        void AddAnalytics()
        {
            On<FirstOpenRequest>(analyticsCalls, (int)ARRequestType.FIRST_OPEN, r =>
            {
                installs.Add(r.id);
                return new FirstOpenResponse();
            });
            On<SessionStartRequest>(analyticsCalls, (int)ARRequestType.SESSION_START, r => Known<SessionStartResponse>(r.id));
            On<UserActivityRequest>(analyticsCalls, (int)ARRequestType.USER_ACTIVITY, r => Known<UserActivityResponse>(r.id));
            On<UserEngagementRequest>(analyticsCalls, (int)ARRequestType.USER_ENGAGEMENT, r => Known<UserEngagementResponse>(r.id));
            On<UserRetentionRequest>(analyticsCalls, (int)ARRequestType.USER_RETENTION, r => Known<UserRetentionResponse>(r.id));
        }

        T Known<T>(string id) where T : ARBaseResponse, new()
        {
            return new T { status = installs.Contains(id) ? ARBaseResponse.Status.OK : ARBaseResponse.Status.USER_NOT_FOUND };
        }
    }
}
