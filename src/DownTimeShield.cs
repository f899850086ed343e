using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The shield booster's countdown: whole seconds left of timeShield since it was shown.
/// </summary>
public class DownTimeShield : MonoBehaviour
{
    public float timeShield = 10f;
    public Text txtTime;
    float shownAt;

    void OnEnable()
    {
        shownAt = Time.time;
    }

    void Update()
    {
        txtTime.text = Mathf.CeilToInt(Mathf.Max(0, timeShield - (Time.time - shownAt))).ToString();
    }
}
