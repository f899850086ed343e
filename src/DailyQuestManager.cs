using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Progress of today's daily quests: one quest per TypeDailyQuest, its id and count saved in PlayerPrefs.
/// </summary>
public class DailyQuestManager : MonoBehaviour
{
    /// <summary>
    /// Adds value to the count of the quest of this type, only while that quest is today's. Reaching
    /// the quest's require turns its row (row number = type) from go to claim.
    /// </summary>
    public static void UpdateData(int value, TypeDailyQuest type, int questId)
    {
        if (PlayerPrefs.GetInt("DailyQuest" + type, 0) != questId)
            return;
        PlayerPrefs.SetInt("DailyValue" + type, PlayerPrefs.GetInt("DailyValue" + type, 0) + value);
        // Quest 32 counts seconds against a require in minutes.
        int done = questId == 32 ? Value(type) / 60 : Value(type);
        string state = GAMESTATE.PREF_CLAIM_ITEM_QUEST + (int)type;
        if (done >= LoadDataJson.instance.listDailyQuest[questId - 1].require && PlayerPrefs.GetInt(state, 0) == 0)
            PlayerPrefs.SetInt(state, 1);
    }

    public static DailyQuestManager instance;

    /// <summary>
    /// Set by the daily quest screen's go buttons; the scene it opens reads its flag to show the right view.
    /// </summary>
    public static bool isGoBoss, isGoEndless, isGoSpin, isGoInvite, isGoVideo, isGoChest, isGoMiniship, isGoBossWorld, isGoChat;

    public static int campain_Quest { get { return Quest(TypeDailyQuest.CAMPAIN); } }
    public static int boss_Quest { get { return Quest(TypeDailyQuest.BOSS); } }
    public static int endless_Quest { get { return Quest(TypeDailyQuest.ENDLESS); } }
    public static int pvp_Quest { get { return Quest(TypeDailyQuest.PVP); } }
    public static int other_Quest { get { return Quest(TypeDailyQuest.OTHER); } }
    public static int social_Quest { get { return Quest(TypeDailyQuest.SOCIAL); } }
    public static int campain_Value { get { return Value(TypeDailyQuest.CAMPAIN); } }
    public static int boss_Value { get { return Value(TypeDailyQuest.BOSS); } }
    public static int endless_Value { get { return Value(TypeDailyQuest.ENDLESS); } }
    public static int pvp_Value { get { return Value(TypeDailyQuest.PVP); } }
    public static int other_Value { get { return Value(TypeDailyQuest.OTHER); } }
    public static int social_Value { get { return Value(TypeDailyQuest.SOCIAL); } }

    static int Quest(TypeDailyQuest type)
    {
        return PlayerPrefs.GetInt("DailyQuest" + type, 0);
    }

    static int Value(TypeDailyQuest type)
    {
        return PlayerPrefs.GetInt("DailyValue" + type, 0);
    }

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        CheckTimePlay();
    }

    /// <summary>
    /// On the first check of a new day: clears the video track and the milestone
    /// claims, and picks a new quest of each type at random, at zero and on go.
    /// </summary>
    public void CheckTimePlay()
    {
        string today = Singleton<TimeFromToGoogle>.Instance.Now().ToString("yyyyMMdd");
        if (PlayerPrefs.GetString("DailyQuestDay", "") == today)
            return;
        PlayerPrefs.SetString("DailyQuestDay", today);
        PlayerPrefs.SetInt("DailyVideoWatched", 0);
        for (int i = 0; i < 3; i++)
            Singleton<ItemManager>.Instance.SetDailyVideoClaimed(i, 0);
        for (int step = 1; step <= 5; step += 2)
            PlayerPrefs.SetInt(GAMESTATE.PREF_CLAIM_DAILY_QUEST + step, 0);
        List<DailyQuest> quests = LoadDataJson.instance.listDailyQuest;
        for (TypeDailyQuest type = TypeDailyQuest.CAMPAIN; type <= TypeDailyQuest.SOCIAL; type++)
        {
            List<int> ids = new List<int>();
            for (int i = 0; i < quests.Count; i++)
                if (quests[i].type == (int)type)
                    ids.Add(i + 1);
            PlayerPrefs.SetInt("DailyQuest" + type, ids[Random.Range(0, ids.Count)]);
            PlayerPrefs.SetInt("DailyValue" + type, 0);
            PlayerPrefs.SetInt(GAMESTATE.PREF_CLAIM_ITEM_QUEST + (int)type, 0);
        }
    }

    /// <summary>
    /// True while a quest row waits for its claim, or a milestone (1, 3, 5 quests claimed) is reached
    /// and not claimed.
    /// </summary>
    public static bool GetNotifiCation()
    {
        int done = 0;
        for (int row = 1; row <= 6; row++)
        {
            int state = PlayerPrefs.GetInt(GAMESTATE.PREF_CLAIM_ITEM_QUEST + row, 0);
            if (state == 1)
                return true;
            if (state == 2)
                done++;
        }
        for (int step = 1; step <= 5; step += 2)
            if (done >= step && PlayerPrefs.GetInt(GAMESTATE.PREF_CLAIM_DAILY_QUEST + step, 0) == 0)
                return true;
        return false;
    }
}
