using DG.Tweening;
using UnityEngine;

public static class MGUtils
{
    public static bool isOnEditor
    {
        get { return Application.isEditor; }
    }

    /// <summary>
    /// A random value between the range's first and second entries.
    /// </summary>
    public static float GetRandomWithin(this float[] range)
    {
        return Random.Range(range[0], range[1]);
    }

    /// <summary>
    /// A random value between min and max, made negative half of the time.
    /// </summary>
    public static float GetRandomPosOrNeg(float min, float max)
    {
        return Random.Range(min, max) * (Random.value < 0.5f ? -1 : 1);
    }

    /// <summary>
    /// The same angle within 0..360, e.g. -20 gives 340.
    /// </summary>
    public static float FullAngleTo360(float angle)
    {
        return (angle % 360 + 360) % 360;
    }

    public static void KillTween(Tween tween)
    {
        if (tween != null && tween.IsActive())
            tween.Kill();
    }

    public static T GetOrAddComponent<T>(this GameObject go) where T : Component
    {
        T c = go.GetComponent<T>();
        return c != null ? c : go.AddComponent<T>();
    }

    public static void ActivateOnlyOne(GameObject active, GameObject[] all)
    {
        foreach (GameObject go in all)
            go.SetActive(go == active);
    }
}
