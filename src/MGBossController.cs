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
        damageTaken = new long[GameManager.Instance.isClanBoss ? GAMESTATE.clanBoss.currHp.Length : 1];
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
    /// Damage the boss has taken in this fight, one entry per part of its hp as the server's boss
    /// info gives them (the clan boss's parts, else one).
    /// </summary>
    public long[] damageTaken;

    public long[] Multi_GetDamageTaken()
    {
        return damageTaken;
    }

    /// <summary>
    /// A part's damage counts in the entry of its place among the boss's parts; parts past the
    /// last entry count in the last.
    /// </summary>
    public void AddDamageTaken(Enemy part, float dmg)
    {
        int index = System.Array.IndexOf(GetComponentsInChildren<Enemy>(true), part);
        damageTaken[Mathf.Min(index, damageTaken.Length - 1)] += (long)dmg;
    }
}
