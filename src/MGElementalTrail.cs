using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The trail an elemental enemy leaves: the last maxPoints places it passed.
/// </summary>
public class MGElementalTrail : MonoBehaviour
{
    public int maxPoints = 20;
    readonly List<Vector3> points = new List<Vector3>();

    void LateUpdate()
    {
        points.Add(transform.position);
        if (points.Count > maxPoints)
            points.RemoveAt(0);
    }

    public void Clear()
    {
        points.Clear();
    }
}
