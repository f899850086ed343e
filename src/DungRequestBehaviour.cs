/*
 * Creates one request component per server call on its own object when it wakes, and keeps that
 * object through scene loads. Most components are exposed through static fields, so callers reach
 * them without a reference to the hub. The clan point and clan boss read components stay private
 * and are reached only through ContributeClanPoint and InitClanBoss. It also converts leaderboard
 * scores to User records and sums damage arrays.
 */
using BraroTo.Data;
using Clan;
using UnityEngine;

/// <summary>
/// The request hub: one component per game-server call, added to this object when it wakes and
/// held in static fields; it stays across scene loads.
/// </summary>
public class DungRequestBehaviour : Singleton<DungRequestBehaviour>
{
    /// <summary>
    /// Each static field stays null until Awake has run, and a call through it before then throws a
    /// NullReferenceException.
    /// </summary>
    public static PushEventBehaviour mPushEvent;
    public static GetAwardEventBehaviour mGetAwardEvent;
    public static ClaimAwardEventBehaviour mClaimAwardEvent;
    public static ProfileBehaviour mProfileBehaviour;
    public static ReadUserPvPHistoryBehaviour mReadUserPvPHistory;
    public static ReadFullClanInfoBehaviour mReadFullClanInfor;
    public static ReadUserActiveBehaviour mReadUserActive;
    public static CountUnreadInboxBehaviour mCountUnreadInbox;
    public static FetchGlobalInboxBehaviour mFetchGlobalInbox;
    public static FetchReceivedInboxBehaviour mFetchReceivedInbox;
    public static ReadInboxBehaviour mReadInbox;
    public static DeleteInboxBehaviour mDeleteInbox;
    public static SendInboxBehaviour mSendInbox;
    public static JoinClanBossBehaviour mJoinClanBoss;
    public static DameClanBossBehaviour mDameClanBoss;
    public static ModifyClanBossBehaviour mModifyClanBoss;
    public static ReadTopClanBossBehaviour mReadTopClanBoss;
    public static PushDameUserBehaviour mPushDameUser;
    public static ReadDataBossWorldBehaviour mReadDataBossWorld;
    /// <summary>
    /// These are instance fields, unlike those above, so they are used only through InitClanBoss
    /// and ContributeClanPoint on the singleton.
    /// </summary>
    ReadClanBossBehaviour mReadClanBoss;

    ContributeClanPointBehaviour mContributeClanPoint;

    /// <summary>
    /// Every component is added to this same gameObject, so DontDestroyOnLoad on it keeps all of
    /// them through scene loads.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(gameObject);
        mPushEvent = gameObject.AddComponent<PushEventBehaviour>();
        mGetAwardEvent = gameObject.AddComponent<GetAwardEventBehaviour>();
        mClaimAwardEvent = gameObject.AddComponent<ClaimAwardEventBehaviour>();
        mProfileBehaviour = gameObject.AddComponent<ProfileBehaviour>();
        mReadUserPvPHistory = gameObject.AddComponent<ReadUserPvPHistoryBehaviour>();
        mReadFullClanInfor = gameObject.AddComponent<ReadFullClanInfoBehaviour>();
        mReadUserActive = gameObject.AddComponent<ReadUserActiveBehaviour>();
        mCountUnreadInbox = gameObject.AddComponent<CountUnreadInboxBehaviour>();
        mFetchGlobalInbox = gameObject.AddComponent<FetchGlobalInboxBehaviour>();
        mFetchReceivedInbox = gameObject.AddComponent<FetchReceivedInboxBehaviour>();
        mReadInbox = gameObject.AddComponent<ReadInboxBehaviour>();
        mDeleteInbox = gameObject.AddComponent<DeleteInboxBehaviour>();
        mSendInbox = gameObject.AddComponent<SendInboxBehaviour>();
        mContributeClanPoint = gameObject.AddComponent<ContributeClanPointBehaviour>();
        mJoinClanBoss = gameObject.AddComponent<JoinClanBossBehaviour>();
        mDameClanBoss = gameObject.AddComponent<DameClanBossBehaviour>();
        mModifyClanBoss = gameObject.AddComponent<ModifyClanBossBehaviour>();
        mReadTopClanBoss = gameObject.AddComponent<ReadTopClanBossBehaviour>();
        mReadClanBoss = gameObject.AddComponent<ReadClanBossBehaviour>();
        mPushDameUser = gameObject.AddComponent<PushDameUserBehaviour>();
        mReadDataBossWorld = gameObject.AddComponent<ReadDataBossWorldBehaviour>();
    }

    /// <summary>
    /// Copies a leaderboard score field by field into a new User: nickname becomes name, and
    /// spaceShips, miniShips and cards become listSpaceShip, listMiniShip and listCard. A null
    /// score throws.
    /// </summary>
    public User ConvertToUser(UserScore score)
    {
        User user = new User();
        user.name = score.nickname;
        user.id = score.id;
        user.endless = score.endless;
        user.level = score.level;
        user.stars = score.stars;
        user.combat = score.combat;
        user.limit = score.limit;
        user.power = score.power;
        user.mainShip = score.mainShip;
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

    /// <summary>
    /// Only a player with a user id can be in a clan, so without one nothing is sent.
    /// </summary>
    public void ContributeClanPoint(ClanPointSupply supply, int point)
    {
        if (!string.IsNullOrEmpty(GAMESTATE.user_id))
            mContributeClanPoint.Request(supply, point);
    }

    /// <summary>
    /// Opens the clan screen for the current user.
    /// </summary>
    public void InitClan()
    {
        Singleton<WaitScene>.Instance.LoadScene("Clan");
    }

    /// <summary>
    /// True only for LEADER; any other memberType gives false.
    /// </summary>
    public static bool CheckLeaderClan()
    {
        return GAMESTATE.memberType == MemberType.LEADER;
    }

    /// <summary>
    /// Adds up all values, and a null or empty array gives 0. For {100, 250, 50} the sum is 400.
    /// </summary>
    public long SumLongArray(long[] values)
    {
        long sum = 0;
        if (values != null)
        {
            foreach (long value in values)
            {
                sum += value;
            }
        }
        return sum;
    }

    /// <summary>
    /// Reads the clan boss into GAMESTATE and opens the clan boss home; a failed read is told in a
    /// notice.
    /// </summary>
    public void InitClanBoss()
    {
        // On success the boss, free turns and score are written to GAMESTATE before the ClanBoss
        // scene load starts. On failure the error text becomes the notice's message; with no yes
        // action, DialogConfirm shows only its No button, and the current screen stays.
        mReadClanBoss.Request(r =>
        {
            GAMESTATE.clanBoss = r.boss;
            GAMESTATE.freeTurn = r.freeTurn;
            GAMESTATE.mScore = r.score;
            Singleton<WaitScene>.Instance.LoadScene("ClanBoss");
        }, e => TordeFen.SingletonPopup<DialogConfirm>.Instance.Show(e));
    }
}
