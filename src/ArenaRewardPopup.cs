using TordeFen;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The arena rewards by number of wins, the run's current one marked. Opened to claim, its claim
/// button pays the current reward, ends the run and reloads the arena.
/// </summary>
public class ArenaRewardPopup : SingletonPopup<ArenaRewardPopup>
{
    public Text[] txtRewards;
    public GameObject[] currentMarks;
    public GameObject btnClaim;

    public void Show(bool isClaim, bool onStack)
    {
        int wins = new PVPArenaControler().GetTotalWin();
        for (int i = 0; i < txtRewards.Length; i++)
        {
            ArenaReward reward = PVPArenaControler.GetReward(i);
            txtRewards[i].text = reward.quality.ToString("N0") + " " + reward.bonusType;
            currentMarks[i].SetActive(i == wins);
        }
        btnClaim.SetActive(isClaim);
        Show(null, onStack);
    }

    public void OnClickClaim()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        PVPArenaControler controler = new PVPArenaControler();
        ArenaReward reward = controler.GetCurrentReward();
        if (reward.bonusType == BonusType.Crystal)
            Singleton<GoldInapp>.Instance.UpdateCrystal(reward.quality, CollectCrystal.PvPArena);
        else
            Singleton<GoldInapp>.Instance.UpdateGold(reward.quality, CollectGold.PvPArena);
        controler.ResetArena();
        Hide(() => Singleton<WaitScene>.Instance.LoadScene("ArenaHome"));
    }
}
