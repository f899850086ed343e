using DG.Tweening;
using UnityEngine;

/// <summary>
/// Scales its object from one size to another over duration, e.g. a spawn gate opening.
/// </summary>
public class MGTweener : MonoBehaviour
{
    public Vector3 from = Vector3.zero;
    public Vector3 to = Vector3.one;
    public float duration = 0.5f;
    Tween tween;

    public void PlayForward(bool restart)
    {
        MGUtils.KillTween(tween);
        if (restart)
            transform.localScale = from;
        tween = transform.DOScale(to, duration);
    }
}
