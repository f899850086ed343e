using UnityEngine;

/// <summary>
/// The boss of the battle: its animator and phase, its moves (path, jumps, pong), its shield, and
/// the laugh it plays when the player dies.
/// </summary>
public class MGBossController : MonoBehaviour
{
    public static MGBossController instance;
    public Animator anim;
    public AudioSource asPlayerDieLaugh;
    public MGBossMove mgBossMove;
    public MGBossMovePong mgBossMovePong;
    public GameObject shield;
    public Transform pongScaleT;
    public float pongScale = 1;
    public float[] jumpRate = new float[0];
    public int currentPhase, mainShotCount;
    public bool isUsingBeam;

    public string currentClipName
    {
        get { return anim.currentState ?? string.Empty; }
    }

    void Awake()
    {
        instance = this;
    }

    public void EngageShield(bool isOn)
    {
        shield.SetActive(isOn);
    }

    public float hp;
    public bool canTakeDamage = true, actionsEnabled = true;
    float maxHp;

    public void SetHP_BossWorld(float currHp, float startHp)
    {
        hp = currHp;
        maxHp = startHp;
        DistributeHealth();
    }

    /// <summary>
    /// Shares the boss's hp (and max hp, when set) evenly among its enemy parts.
    /// </summary>
    public void DistributeHealth()
    {
        Enemy[] parts = GetComponentsInChildren<Enemy>();
        foreach (Enemy part in parts)
        {
            part.hp = hp / parts.Length;
            part.maxHp = (maxHp > 0 ? maxHp : hp) / parts.Length;
        }
    }

    public int minMainShotCount;

    /// <summary>
    /// True while a jump clip (the pre-jump crouch or the jump itself) plays.
    /// </summary>
    public bool isJumping
    {
        get { return currentClipName.Contains("_Jump"); }
    }

    /// <summary>
    /// Damage the boss has taken in this fight, one entry per part of its hp.
    /// </summary>
    public long[] damageTaken = new long[1];

    public long[] Multi_GetDamageTaken()
    {
        return damageTaken;
    }
}
