using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The upgrade screen's effects and its combat power label. isUpgrade holds while an upgrade
/// effect plays.
/// </summary>
public class IconPickUpgrade : Singleton<IconPickUpgrade>
{
    public GameObject fxUpgrade;
    public GameObject fxUnlock;
    public Text txtCP;
    public bool isUpgrade;

    public void ShowFxUpgrade()
    {
        isUpgrade = true;
        fxUpgrade.SetActive(true);
        Invoke("EndFx", 1f);
    }

    public void ShowFxUnlock()
    {
        fxUnlock.SetActive(true);
        Invoke("EndFx", 1f);
    }

    void EndFx()
    {
        isUpgrade = false;
        fxUpgrade.SetActive(false);
        fxUnlock.SetActive(false);
    }

    /// <summary>
    /// Combat power of the drones: 100 for each owned drone and each of its power levels.
    /// </summary>
    public void UpdateCP()
    {
        int cp = 0;
        for (int i = 1; i <= SyncDataUtil.MAX_DRONE; i++)
        {
            if (Singleton<ItemManager>.Instance.GetMiniShip(i) == 1)
                cp += 100 * (1 + Singleton<ItemManager>.Instance.GetPowerMiniShip(i));
        }
        txtCP.text = cp.ToString("n0");
    }
}
