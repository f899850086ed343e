/*
 * Intro panel: refreshes the join-cost text each time it is enabled and turns a join click into
 * the JoinArena event that UIArenaHome handles.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIArenaIntro : MonoBehaviour
{
    public Text joinCost;
    public Button joinButton;
	
    private void Start()
    {
        joinButton.onClick.AddListener(() => { OnClickJoin(); });
    }

    private void OnEnable()
    {

        var cost = TSingleton<Localization.LocalizationManager>.Instance.GetLocalizedValue("txt_require_x", PVPArenaControler.GetJoinCost(), null);
        joinCost.text = cost;
    }

    private void OnClickJoin()
    {
        EventManager.TriggerEvent(EventName.JoinArena, null);
    }
}
