using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The revive offer's countdown: from startNumber down to zero in game seconds (it holds while the
/// game is paused), shown in txtNumber; at zero the offer is skipped.
/// </summary>
public class CountDownNumber : MonoBehaviour
{
    public Text txtNumber;
    public int startNumber = 5;

    float timeLeft;
    bool counting;

    void OnEnable()
    {
        timeLeft = startNumber;
        txtNumber.text = startNumber.ToString();
        counting = true;
    }

    void Update()
    {
        if (!counting)
            return;
        timeLeft -= Time.deltaTime;
        txtNumber.text = Mathf.CeilToInt(Mathf.Max(timeLeft, 0)).ToString();
        if (timeLeft <= 0)
        {
            counting = false;
            UISaveMe.instance.ClickSkip();
        }
    }

    public void StopCount()
    {
        counting = false;
    }

    public void ResumeCount()
    {
        counting = timeLeft > 0;
    }
}
