using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A progress bar image whose fill can run from one value to another over a time.
/// </summary>
public class MGProgressBar : MonoBehaviour
{
    public Image fill;

    public void TweenProgress(float from, float to, float duration)
    {
        StopAllCoroutines();
        StartCoroutine(Fill(from, to, duration));
    }

    IEnumerator Fill(float from, float to, float duration)
    {
        for (float t = 0; t < duration; t += Time.deltaTime)
        {
            fill.fillAmount = Mathf.Lerp(from, to, t / duration);
            yield return null;
        }
        fill.fillAmount = to;
    }

    public float progress
    {
        get { return fill.fillAmount; }
        set { fill.fillAmount = value; }
    }
}
