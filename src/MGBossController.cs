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

    /// <summary>
    /// Damage the boss has taken in this fight, one entry per part of its hp.
    /// </summary>
    public long[] damageTaken = new long[1];

    public long[] Multi_GetDamageTaken()
    {
        return damageTaken;
    }
}
