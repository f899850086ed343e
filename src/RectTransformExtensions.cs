using UnityEngine;

/// <summary>
/// Edges of a stretched RectTransform, as offsets from its anchors.
/// </summary>
public static class RectTransformExtensions
{
    public static float GetBottom(this RectTransform rt)
    {
        return rt.offsetMin.y;
    }

    public static void SetBottom(this RectTransform rt, float bottom)
    {
        rt.offsetMin = new Vector2(rt.offsetMin.x, bottom);
    }
}
