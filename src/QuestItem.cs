/*
 * Holds one quest row's widgets for UIDailyQuest to fill. On Start, if ItemManager.isIpad is set,
 * it resizes the row, the progress bar and the name label to fixed sizes.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestItem : MonoBehaviour {
    public RectTransform rectQuest, rectProgress;
    public Text txtNameQuest;
    public Button btnClaim;
    public Text txtClaim;
    public Image imgProgress;
    public Animator animClaim;

    private void Start()
    {
        if (ItemManager.isIpad) 
        {
            rectQuest.sizeDelta = new Vector2 (940, 100);
            rectProgress.sizeDelta = new Vector2 (600, 12);
            txtNameQuest.GetComponent<RectTransform> ().sizeDelta = new Vector2 (700, 57);

        }
    }
}
