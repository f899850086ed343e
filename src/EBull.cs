using UnityEngine;

/// <summary>
/// An enemy bullet flying straight down at speed; it goes back to the pool past the screen's
/// limits.
/// </summary>
public class EBull : MonoBehaviour
{
    public const float limitX = 4.5f, limitY = 7f;
    public float speed;

    void Update()
    {
        transform.position += Vector3.down * speed * Time.deltaTime;
        Vector3 p = transform.position;
        if (p.y <= -limitY || p.y >= limitY || p.x <= -limitX || p.x >= limitX)
            PoolUtils.Despawn(transform);
    }
}
