/*
 * Shows a popup announcing an unlocked ship and, on Get Now, hides it and opens the Upgrade scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Localization;

public class UIShipUnlocked : TordeFen.SingletonPopup<UIShipUnlocked>
{
    public GameObject[] shipObj;
    public string[] strName;
    public Text txtName;

    public void Show(int ship)
    {
        ItemManager.shipRecommend = ship;
        Debug.Log("----:" + ship);
        // ship is 1-based: ship 1 uses entry 0 of strName and shipObj.
        txtName.text = LocalizationManager.Instance.GetLocalizedValue(strName[ship - 1]);
        shipObj[ship - 1].SetActive(true);
        Show(null, true);
    }

    public void ClickClose()
    {
        SoundManager.instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        Hide();
    }

    public void ClickGetNow()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        Hide(delegate
        {
            // Runs after the hide finishes, clearing isPassCampaign before the scene loads.
            ItemManager.isPassCampaign = false;
            Singleton<WaitScene>.Instance.LoadScene("Upgrade");
        });
    }
}
