/*
 * One row of the clan boss ranking: Show fills the rank, name, score and avatar from a record, and
 * tapping the avatar fetches that user's profile and opens it in the friend leaderboard popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopClanBoss : MonoBehaviour {
    public Text       txtTop;
    public Text       txtName;
    public Text       txtScore;
    public Image      avatar;
    public Button     clickAvatar;
    private string    userId;

    public void Start() {
        clickAvatar.onClick.AddListener(ClickAvatar);
    }

    public void Show(TopClanBossRecord user, int top) {
        // top is zero-based; index 0 is shown as rank 1.
        txtTop.text  = (top + 1).ToString();
        txtName.text = user.name;
        txtScore.text = user.score.ToString("N0");
        userId        = user.userId;
        Singleton<FBAvatarDownloader>.Instance.DownloadAvatar(avatar, userId);
    }

    public void ClickAvatar() {
        TordeFen.SingletonPopup<UIWating>.Instance.Show();
        // The two CallbackClickAvatar overloads are bound by delegate type: the response one runs
        // on success, the bool one on failure.
        DungRequestBehaviour.mProfileBehaviour.RequestData(userId, CallbackClickAvatar, CallbackClickAvatar);
    }

    private void CallbackClickAvatar(BraroTo.Message.Impl.GetUserScoreResponse result) {
        TordeFen.SingletonPopup<UIWating>.Instance.Hide(() => {
            User user = Singleton<DungRequestBehaviour>.Instance.ConvertToUser(result.user);
            TordeFen.SingletonPopup<UIFriendLeaderboard>.Instance.Show(user, avatar.sprite, false, result.rankGlobal, result.rankCountry);
        });
    }

    private void CallbackClickAvatar(bool result) {
        TordeFen.SingletonPopup<UIWating>.Instance.Hide();
    }
}
