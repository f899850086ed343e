using System;
using TordeFen;
using UnityEngine.UI;

/// <summary>
/// Message popup. Yes closes it and runs the yes action; No closes it and runs the no action. Without
/// a yes action only the No button shows, so the dialog is a notice.
/// </summary>
public class DialogConfirm : SingletonPopup<DialogConfirm>
{
    public Text txtTitle;
    public Text txtMessage;
    public Button btnYes;
    public Button btnNo;
    Action onYes, onNo;

    void Start()
    {
        btnYes.onClick.AddListener(() => Hide(onYes));
        btnNo.onClick.AddListener(() => Hide(onNo));
    }

    public void Show(string message, Action onYes = null, Action onNo = null, string title = "")
    {
        txtTitle.text = title;
        txtMessage.text = message;
        this.onYes = onYes;
        this.onNo = onNo;
        btnYes.gameObject.SetActive(onYes != null);
        Show();
    }
}
