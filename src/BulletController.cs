using UnityEngine;

/// <summary>
/// A player bullet; tempState is the temperature effect it carries to what it hits.
/// </summary>
public class BulletController : MonoBehaviour
{
    public TemperatureState tempState;

    public float dmg, dmgPerEnemy, dmgPercentagePerEnemy, dmgPercentagePerBoss, stunDuration;
    public int typeBullet;
    public bool isSkill10, InvisibleBullet;

    public int GetTypeBullet()
    {
        return typeBullet;
    }

    public void Destroy()
    {
        PoolUtils.Despawn(transform);
    }

    /// <summary>
    /// A bullet that flies on through enemies loses damage at each hit, and is gone once none is
    /// left.
    /// </summary>
    public void DecreaseDamageAfterHitEnemy(int amount)
    {
        dmg -= amount;
        if (dmg <= 0)
            Destroy();
    }

    /// <summary>
    /// The drone 7 bullet shrinks at each hit, with its damage, until it is too small to go on.
    /// </summary>
    public void ReduceDmgMini7()
    {
        dmg *= 0.7f;
        transform.localScale *= 0.7f;
        if (transform.localScale.x < 0.3f)
            Destroy();
    }

    /// <summary>
    /// Damage cards add 5 percent per card.
    /// </summary>
    public static void CalculateCardDamage(ref float dmg)
    {
        dmg *= 1 + 0.05f * DecodeData.Get(GAMESTATE.CARD_DAMAGE, 0);
    }

    public static void SpawnImpact(string effectName, Vector3 position, Quaternion rotation, ImpactType impactType = ImpactType.BulletImpact)
    {
        if (MGEffectManager.isMaxImpactCount(impactType))
            return;
        Transform impact = PoolUtils.Spawn(effectName, position, rotation);
        if (impact == null)
            return;
        MGEffectManager.AddImpact(impactType);
        impact.gameObject.AddComponent<MGCountedImpact>().impactType = impactType;
    }

    public float speed;

    void Update()
    {
        transform.position += transform.up * speed * Time.deltaTime;
    }

    public void Destroy2(bool detach)
    {
        PoolUtils.Despawn(transform, detach);
    }
}
