using UnityEngine;

/// <summary>
/// The player ship's gun and state: bullet type (the ship), power level, super mode, elemental
/// shield type, the frozen effect, its front shield and whether it may move.
/// </summary>
public class PlayerController : SingletonGame<PlayerController>
{
    public int typeBull, levelBull, levelBulletSave;
    public bool super, isFireSheildStart;
    public bool canMove = true, canMoveY = true;
    public MGShield frontShield;
    public float timesuper;
    public ShieldType shieldType;
    public MGShipSkinController currentMGShipSkin;
    public GameObject fxBeFrozen;

    public void UpdateLevelBull(int type)
    {
        typeBull = type;
    }

    public void LevelBullUp(int level)
    {
        levelBull += level;
        levelBulletSave = levelBull;
    }

    public void DownBull(int level)
    {
        levelBull = level;
        levelBulletSave = level;
    }

    public void SetDefaut()
    {
        super = false;
        timesuper = 0;
    }

    public void BreakFrozen()
    {
        fxBeFrozen.SetActive(false);
    }

    public void CancelPrepareSheild()
    {
        isFireSheildStart = false;
    }

    public ParticleSystem psEBomb;
    public float[] valueShip = new float[10];
    public bool isFrozen;
    public float timeFrozen = 2f;

    public Transform TransformPref
    {
        get { return transform; }
    }

    /// <summary>
    /// The frozen ship cannot move until timeFrozen has passed.
    /// </summary>
    public void StartCooldownFrozen()
    {
        canMove = false;
        Invoke("EndFrozen", timeFrozen);
    }

    void EndFrozen()
    {
        isFrozen = false;
        canMove = true;
        BreakFrozen();
    }

    public ParticleSystem psEBomb_Fire;
}
