using UnityEngine;

/// <summary>
/// A bonus falling from a dead enemy: a ship to fly (types 0 to 9), power (10) or super power
/// (11). Each kind drops at most once per cooldown; the player picks it up by touching it.
/// </summary>
public class BonusController : MonoBehaviour
{
    const float SHIP_COOLDOWN = 30f, POWER_COOLDOWN = 10f, SUPER_COOLDOWN = 20f;
    public int type;
    public float speed = 1.5f;

    public static bool IsShip(int type)
    {
        return type >= 0 && type <= 9;
    }

    /// <summary>
    /// Whether the cooldown of the bonus kind has passed since its last drop; force skips it.
    /// </summary>
    public static bool IsDropBonusTimePass(int type, bool force)
    {
        GameContext gc = GameContext.Instance;
        float last = type == 10 ? gc.lastSpawBonusTime : type == 11 ? gc.lastSpawSuperTime : gc.lastSpawShipTime;
        float cooldown = type == 10 ? POWER_COOLDOWN : type == 11 ? SUPER_COOLDOWN : SHIP_COOLDOWN;
        return force || last == 0 || Time.time - last >= cooldown;
    }

    /// <summary>
    /// A random ship the player owns other than the one flown, or -1 when there is none.
    /// </summary>
    public static int GetRandomType(int typeBull, int levelBull)
    {
        var owned = new System.Collections.Generic.List<int>();
        for (int i = 0; i <= 9; i++)
            if (i != typeBull && (i == 0 || DecodeData.Get(UpgradeWP.GetSpaceShipPrefsNew(i + 1), 0) != 0))
                owned.Add(i);
        return owned.Count == 0 ? -1 : owned[Random.Range(0, owned.Count)];
    }

    public void SetType(int type)
    {
        this.type = type;
        GameContext gc = GameContext.Instance;
        if (type == 10)
            gc.lastSpawBonusTime = Time.time;
        else if (type == 11)
            gc.lastSpawSuperTime = Time.time;
        else
            gc.lastSpawShipTime = Time.time;
    }

    public void SuperPower()
    {
        SetType(11);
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
        Player player = Player.Instance;
        if (type == 10)
            PlayerController.Instance.LevelBullUp(1);
        else if (type == 11)
            player.SuperPower();
        else
            player.SetShip(type, PlayerController.Instance.levelBull);
        player.SpawEffectTakeBonus();
        PoolUtils.Despawn(transform);
    }
}
