using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using LitJson;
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
    /// <summary>
    /// The point at angle degrees (counter-clockwise from +x) on a circle of that radius.
    /// </summary>
    public static Vector2 PointOnArc(float radius, float angle)
    {
        return new Vector2(Mathf.Cos(angle * Mathf.Deg2Rad), Mathf.Sin(angle * Mathf.Deg2Rad)) * radius;
    }

    public static List<Transform> GetChildren(this Transform t)
    {
        var children = new List<Transform>();
        for (int i = 0; i < t.childCount; i++)
            children.Add(t.GetChild(i));
        return children;
    }

    public static T GetRandomElement<T>(this List<T> list)
    {
        return list[Random.Range(0, list.Count)];
    }

    /// <summary>
    /// Turns the transform about z so that its right axis points at the target.
    /// </summary>
    public static void LookAt2D(this Transform t, Transform target)
    {
        Vector3 d = target.position - t.position;
        t.rotation = Quaternion.Euler(0, 0, Mathf.Atan2(d.y, d.x) * Mathf.Rad2Deg);
    }

    public static string GetKeyByIndex(this JsonData data, int index)
    {
        return data.Keys.ElementAt(index);
    }

    public static int ToInt(this JsonData data)
    {
        return int.Parse(data.ToString());
    }
}
