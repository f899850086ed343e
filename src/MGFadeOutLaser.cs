/*
 * Fades lasers out by tweening each beam's width multiplier and each muzzle's scale to zero over
 * duration × durationMult with DOTween. It turns off the colliders at once. Restore kills any
 * running tweens, snaps widths and scales back to oriLaserWidth and oriMuzzleSize, and re-enables
 * the colliders. The dictionaries hold one tween per object, so a repeated FadeOut replaces the
 * earlier tween instead of stacking a second one.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class MGFadeOutLaser : MonoBehaviour
{
    public LineRenderer[] beams;
    public Transform[] muzzles;
    public Collider2D[] cols;
    public float oriLaserWidth = 1f;
    public Vector3 oriMuzzleSize = Vector3.one;
    public float duration = 0.2f;
    public float durationMult = 1f;

    /// <summary>
    /// Keyed by renderer so each object keeps at most one live fade tween.
    /// </summary>
    Dictionary<LineRenderer, Tween> twnBeams = new Dictionary<LineRenderer, Tween>();
    Dictionary<Transform, Tween> twnMuzzles = new Dictionary<Transform, Tween>();
    public void FadeOut()
    {
        foreach (LineRenderer item in beams)
        {
            if (item != null)
            {
                if (twnBeams.ContainsKey(item))
                {
                    // Killing first stops two tweens from writing the same property.
                    twnBeams[item].Kill();
                }
                twnBeams[item] = DOTween.To(
                    () => item.widthMultiplier,
                    x => item.widthMultiplier = x,
                    0f,
                    duration * durationMult);
            }
        }
        foreach (Transform item in muzzles)
        {
            if (item != null)
            {
                if (twnMuzzles.ContainsKey(item))
                {
                    twnMuzzles[item].Kill();
                }
                twnMuzzles[item] = DOTween.To(
                    () => item.localScale,
                    x => item.localScale = x,
                    Vector3.zero,
                    duration * durationMult);
            }
        }
        foreach (Collider2D item in cols)
        {
            // Colliders go off at the start of the fade, not its end, so the shrinking beam no
            // longer hits anything.
            item.enabled = false;
        }
    }
    public void Restore()
    {
        // The tweens are killed before the values are reset; otherwise a running tween would
        // overwrite the restored width or scale on its next update.
        foreach (var item in twnBeams)
        {
            if (item.Value != null && item.Value.IsActive())
            {
                item.Value.Kill();
            }
        }
        foreach (var item in twnMuzzles)
        {
            if (item.Value != null && item.Value.IsActive())
            {
                item.Value.Kill();
            }
        }
        foreach (LineRenderer item in beams)
        {
            if (item != null)
            {
                item.widthMultiplier = oriLaserWidth;
            }
        }
        foreach (Transform item in muzzles)
        {
            if (item != null)
            {
                item.localScale = oriMuzzleSize;
            }
        }
        foreach (Collider2D item in cols)
        {
            item.enabled = true;
        }
    }
}
