using TordeFen;
using UnityEngine;

/// <summary>
/// The benefits of a subscription tier: one panel per SubscriptionState.
/// </summary>
public class UiSubscriptionBenefit : SingletonPopup<UiSubscriptionBenefit>
{
    public GameObject[] panels = new GameObject[0];

    public void Show(SubscriptionState state)
    {
        for (int i = 0; i < panels.Length; i++)
        {
            panels[i].SetActive(i == (int)state);
        }
        Show();
    }
}
