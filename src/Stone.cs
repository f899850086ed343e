/*
 * Each rock gets its values from SetInfo after it is spawned from the pool. It then falls each
 * frame until it passes the bottom edge or breaks. Bullet hits and laser hits both go through
 * TakeDamageByLaser, which calls Break once, when hp first reaches zero. Break shows the
 * explosion, scores, may drop a bonus and despawns.
 */
using UnityEngine;

/// <summary>
/// A rock of a rock wave: it falls at its speed, takes damage from the player's bullets and
/// lasers, and when broken may drop power (percentDrop percent) and scores its points.
/// </summary>
public class Stone : MonoBehaviour
{
    float hp, speed;
    bool isDrop;
    int percentDrop, point;

    public void SetInfo(int type, float hp, float speed, bool isDrop, int percentDrop, int point)
    {
        this.hp = hp;
        this.speed = speed;
        this.isDrop = isDrop;
        this.percentDrop = percentDrop;
        this.point = point;
        ImageChange skin = GetComponentInChildren<ImageChange>();
        if (skin != null)
            skin.ChangeImage(type);
    }

    public void TakeDamageByLaser(float dmg)
    {
        // A broken rock ignores later hits, so Break cannot run twice: with hp 5, a hit of 3
        // leaves 2, a second hit of 3 leaves -1 and breaks it, and a third hit does nothing.
        if (hp <= 0)
            return;
        hp -= dmg;
        if (hp <= 0)
            Break();
    }

    void Update()
    {
        transform.position += Vector3.down * speed * Time.deltaTime;
        if (transform.position.y < -EBull.limitY)
            PoolUtils.Despawn(transform);
    }

    void OnTriggerEnter2D(Collider2D c)
    {
        if (!c.CompareTag("bull") || GameManager.state != GameManager.State.Playing)
            return;
        BulletController bullet = c.GetComponent<BulletController>();
        TakeDamageByLaser(bullet.dmg);
        bullet.Destroy();
    }

    void Break()
    {
        BulletController.SpawnImpact("Explosion", transform.position, Quaternion.identity, ImpactType.DeadExplosion);
        Singleton<SoundManager>.Instance.PlaySoundFx(GAMESTATE.SOUND_ENEMY_DIE);
        // Random.Range(0, 100) gives 0 to 99, so percentDrop 30 passes on 30 of 100 rolls and
        // percentDrop 0 never does.
        if (isDrop && Random.Range(0, 100) < percentDrop && BonusController.IsDropBonusTimePass(10, false))
            PoolUtils.Spawn<BonusController>("Bonus", transform.position, Quaternion.identity).SetType(10);
        if (UIGameplay.instance != null && UIGameplay.instance.scoreController != null)
            UIGameplay.instance.scoreController.AddPoint(point);
        PoolUtils.Despawn(transform);
    }
}
