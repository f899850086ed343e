using BraroTo.Data;
using UnityEngine;

/// <summary>
/// The request hub: one component per game-server call, added to this object when it wakes and
/// held in static fields; it stays across scene loads.
/// </summary>
public class DungRequestBehaviour : Singleton<DungRequestBehaviour>
{
    public static PushEventBehaviour mPushEvent;
    public static GetAwardEventBehaviour mGetAwardEvent;
    public static ClaimAwardEventBehaviour clamAwardEvent;
    public static ProfileBehaviour mProfileBehaviour;
    public static ReadUserPvPHistoryBehaviour mReadUserPvPHistory;
    public static Clan.ReadFullClanInfoBehaviour mReadFullClanInfor;
    public static ReadUserActiveBehaviour mReadUserActive;

    protected override void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(gameObject);
        mPushEvent = gameObject.AddComponent<PushEventBehaviour>();
        mGetAwardEvent = gameObject.AddComponent<GetAwardEventBehaviour>();
        clamAwardEvent = gameObject.AddComponent<ClaimAwardEventBehaviour>();
        mProfileBehaviour = gameObject.AddComponent<ProfileBehaviour>();
        mReadUserPvPHistory = gameObject.AddComponent<ReadUserPvPHistoryBehaviour>();
        mReadFullClanInfor = gameObject.AddComponent<Clan.ReadFullClanInfoBehaviour>();
        mReadUserActive = gameObject.AddComponent<ReadUserActiveBehaviour>();
    }

    public User ConvertToUser(UserScore score)
    {
        User user = new User();
        user.n = score.nickname;
        user.k = score.id;
        user.b = score.endless;
        user.c = score.level;
        user.d = score.stars;
        user.e = score.combat;
        user.f = score.limit;
        user.g = score.power;
        user.h = score.mainShip;
        user.pvpPoint = score.pvpPoint;
        user.listSpaceShip = score.spaceShips;
        user.listMiniShip = score.miniShips;
        user.listCard = score.cards;
        user.vip = score.vip;
        user.clanName = score.clanName;
        user.clanAvatar = score.clanAvatar;
        user.clanAvatarVip = score.clanAvatarVip;
        user.winRate = score.winRate;
        return user;
    }
}
