using UnityEngine;

/// <summary>
/// Moves through its path points, offsets from where it started, at speed, and loops back to the
/// first.
/// </summary>
public class PathMovement : MonoBehaviour
{
    public Vector3[] pathElements = new Vector3[0];
    public float speed = 1f;
    Vector3 origin;
    int current;
    bool inited;

    void Start()
    {
        if (!inited)
            ReinitStartPoint();
    }

    public void ReinitStartPoint()
    {
        origin = transform.position;
        current = 0;
        inited = true;
    }

    void Update()
    {
        if (pathElements.Length == 0)
            return;
        Vector3 target = origin + pathElements[current];
        transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
        if (transform.position == target)
            current = (current + 1) % pathElements.Length;
    }
}
