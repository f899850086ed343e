using UnityEngine;

/// <summary>
/// Edges of a stretched RectTransform.
/// </summary>
public static class RectTransformExtension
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
