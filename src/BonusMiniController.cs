using UnityEngine;

/// <summary>
/// A falling drone bonus; type counts from 0, and picking it up gives the player that drone.
/// </summary>
public class BonusMiniController : MonoBehaviour
{
    public int type;
    public float speed = 1.5f;

    public void SetType(int type)
    {
        this.type = type;
    }

    void Update()
    {
        transform.position += Vector3.down * speed * Time.deltaTime;
        if (transform.position.y < -EBull.limitY)
            PoolUtils.Despawn(transform);
    }

    void OnTriggerEnter2D(Collider2D c)
    {
        if (!c.CompareTag("Player"))
            return;
        Player.Instance.ChangeMiniShip(type + 1);
        Player.Instance.SpawEffectTakeBonus();
        PoolUtils.Despawn(transform);
    }
}
