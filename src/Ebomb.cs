using UnityEngine;

/// <summary>
/// An enemy bomb falling at speed; it blows up fuse seconds after SetNew, or past the bottom of
/// the screen.
/// </summary>
public class Ebomb : MonoBehaviour
{
    public float speed;
    public float fuse = 2f;
    float timeLeft;

    public void SetNew()
    {
        timeLeft = fuse;
    }

    void Update()
    {
        transform.position += Vector3.down * speed * Time.deltaTime;
        timeLeft -= Time.deltaTime;
        if (timeLeft <= 0 || transform.position.y <= -EBull.limitY)
        {
            BulletController.SpawnImpact("FxEnemyBombDestroy", transform.position, Quaternion.identity, ImpactType.DeadExplosion);
            PoolUtils.Despawn(transform);
        }
    }
}
