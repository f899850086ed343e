using UnityEngine;

/// <summary>
/// A ship that heals its boss by healPerSecond while both are in play, up to the boss's max hp.
/// </summary>
public class MGHealer : MonoBehaviour
{
    public MGBossController targetShip;
    public float healPerSecond = 10f;

    void Update()
    {
        if (targetShip == null || !targetShip.gameObject.activeInHierarchy)
            return;
        Enemy boss = targetShip.GetComponent<Enemy>();
        if (boss != null && boss.health > 0 && boss.health < boss.maxHp)
            boss.health = Mathf.Min(boss.maxHp, boss.health + healPerSecond * Time.deltaTime);
    }
}
