using UnityEngine;

/// <summary>
/// The battle tutorial; it points its hand at the item the player should pick up.
/// </summary>
public class TutorialManager : MonoBehaviour
{
    public GameObject handItem;

    public void CheckShowTutorialWithItem(BonusController item)
    {
        if (item == null)
            return;
        handItem.transform.position = item.transform.position;
        handItem.SetActive(true);
    }
}
