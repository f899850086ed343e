using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The battle score shown in endless, event and tournament play.
/// </summary>
public class ScoreController : MonoBehaviour
{
    public Text txtScore;
    int score;

    public void AddPoint(int point)
    {
        score += point;
        txtScore.text = score.ToString();
    }
}
