using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One event leaderboard row; a row with a rank (1-based) shows that entry of GAMESTATE.EV when it
/// opens, the player's own row (rank 0) is filled by the Manager.
/// </summary>
public class TopEvent : MonoBehaviour
{
    public int rank;
    public Text Name, Acoin, Level;
    public Image Avatar;

    void OnEnable()
    {
        if (rank < 1 || rank > GAMESTATE.EV.Count)
            return;
        TopEventRecord record = GAMESTATE.EV[rank - 1];
        Name.text = record.name;
        Acoin.text = record.coin.ToString();
        Level.text = record.level.ToString();
        Singleton<FBAvatarDownloader>.Instance.DownloadAvatar(Avatar, record.userId);
    }
}
