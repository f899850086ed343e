using Clan;

/// <summary>
/// The hub of the game's server calls: each static field holds one request component, added to this
/// object in Awake, so Instance must exist before a caller uses them.
/// </summary>
public class DungRequestBehaviour : Singleton<DungRequestBehaviour>
{
    public static JoinClanBossBehaviour mJoinClanBoss;
    public static DameClanBossBehaviour mDameClanBosss;
    public static ModifyClanBossBehaviour mModifyClanBoss;
    public static ReadTopClanBossBehaviour mReadTopClanBoss;
    public static PushDameUserBehaviour mPushDameUser;
    public static ReadDataBossWorldBehaviour mReadDataBossWorld;
    ReadClanBossBehaviour mReadClanBoss;
    ContributeClanPointBehaviour mContributeClanPoint;

    protected override void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(gameObject);
        mJoinClanBoss = gameObject.AddComponent<JoinClanBossBehaviour>();
        mDameClanBosss = gameObject.AddComponent<DameClanBossBehaviour>();
        mModifyClanBoss = gameObject.AddComponent<ModifyClanBossBehaviour>();
        mReadTopClanBoss = gameObject.AddComponent<ReadTopClanBossBehaviour>();
        mReadClanBoss = gameObject.AddComponent<ReadClanBossBehaviour>();
        mContributeClanPoint = gameObject.AddComponent<ContributeClanPointBehaviour>();
        mPushDameUser = gameObject.AddComponent<PushDameUserBehaviour>();
        mReadDataBossWorld = gameObject.AddComponent<ReadDataBossWorldBehaviour>();
    }

    public static bool CheckLeaderClan()
    {
        return GAMESTATE.memberType == MemberType.LEADER;
    }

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
        mReadClanBoss.Request(r =>
        {
            GAMESTATE.clanBoss = r.boss;
            GAMESTATE.freeTurn = r.freeTurn;
            GAMESTATE.mScore = r.score;
            Singleton<WaitScene>.Instance.LoadScene("ClanBoss");
        }, e => TordeFen.SingletonPopup<DialogConfirm>.Instance.Show(e));
    }

    public void ContributeClanPoint(ClanPointSupply supply, int point)
    {
        mContributeClanPoint.Request(supply, point);
    }
}
