/*
 * Keeps session-wide game state as public fields on one shared instance that other classes read
 * and write directly. This covers pause and spawn timers, tutorial settings and bonus-index
 * tables, leaderboard lists and server-usage switches. UIDoubleGold, for instance, reads
 * isTutorial through TSingleton<GameContext>.Instance to skip reward offers.
 */
using System.Collections.Generic;
using BraroTo.Data;

public class GameContext : TSingleton<GameContext> {
    public bool isPause;
    public float pauseTime;
    public float lastSpawShipTime;
    public float lastSpawBonusTime;
    public float lastSpawSuperTime;

    public bool isTutorial;
    public int nextBonusIndex;
    public bool globalPVPBoard;
    public List<PvPUserScore> GlobalPVPTopUsers;
    public string MyGlobalPVPRank;
    public List<PvPUserScore> PVPTopUserByBadge;
    public string MyBagdePVPRank;
    public PvPUserScore lastPvPUserScore;
    public float lastSendSyncData;

    public bool enableDropShipTutorial;
    public int syncGameProgessDuration;

    public int[] tutorialWave1BonusIndexConfig = new int[]{4,9,14,17,20,35};
    public int[] tutorialWave2BonusIndexConfig = new int[]{8,10,15,20,23,30,35,39};
    public int tutorialChangeShipIndex = 40;
    public bool firstWave = true;
    public int maxLevelCampain = SyncDataUtil.MAX_LEVEL;
    public string testId;
    public bool usingAbiServerForGlobalLeaderboard = true;
    public bool usingAbiServerForSaveGame = true;

    

    void Awake() {
        // Each Awake draws a new random 10-character testId.
        testId = StringUtils.RandomString(10);
    }
}
