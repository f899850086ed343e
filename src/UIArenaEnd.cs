/*
 * End-of-arena screen: shows total wins and remaining hearts, and on claim grants the current
 * reward, resets the arena and reloads the arena home behind a loading overlay.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIArenaEnd : MonoBehaviour
{
    public Text win;
    public GameObject[] hearts;

    private PVPArenaControler mPVPArenaControler;
	
    private void Start()
    {
        mPVPArenaControler = new PVPArenaControler();
        win.text = mPVPArenaControler.GetTotalWin().ToString();
        ShowRemainHeart();
    }

    private void ShowRemainHeart()
    {
        int remainHeart = mPVPArenaControler.GetRemainHeart();
        // The first remainHeart icons are shown and the rest hidden: 2 hearts with 3 icons lights
        // indexes 0 and 1.
        for (int i = 0; i < hearts.Length; i++)
        {
            if (i < remainHeart)
            {
                hearts[i].SetActive(true);
            }
            else
            {
                hearts[i].SetActive(false);
            }
        }
    }

    public void OnClickClaim()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        
        var reward = mPVPArenaControler.GetCurrentReward();
        // Any bonus type other than Crystal is paid out as gold.
        if (reward.bonusType == BonusType.Crystal)
        {
            Singleton<GoldInapp>.Instance.UpdateCrystal(reward.quality, CollectCrystal.PvPArena);
        }
        else
        {
            Singleton<GoldInapp>.Instance.UpdateGold(reward.quality, CollectGold.PvPArena);
        }

        mPVPArenaControler.ResetArena();
        Singleton<WaitScene>.Instance.ShowLoading();
        // Invoke finds the method by name, so renaming ReloadArena silently breaks this two-second
        // delayed reload.
        Invoke("ReloadArena", 2);
    }

    private void ReloadArena()
    {
        Singleton<WaitScene>.Instance.LoadScene("ArenaHome");
        Singleton<WaitScene>.Instance.HideLoading();
    }
}
