/*
 * Drives the player's ship in a Unity scene: which ship body and drone are active, its laser
 * visuals, its temperature state, its short invulnerable windows, and what happens when it is hit
 * or dies. Start reads ItemManager and GameManager flags once to pick the starting ship and
 * boosters, then Update and LateUpdate run the per-frame timers and temperature. Heat sources call
 * AddTempInFrame; LateUpdate applies the frame's clamped total through the temperature setter,
 * which picks burned, normal, chilled or frozen and changes particles, fire rate and HUD colour.
 * Trigger hits call Die, which branches on life item, endless lives, PvP lives, the type-9 relife
 * and tutorial mode. The flags safeLife, safeLifeShieldBomb and ItemManager.isInvi are what
 * protect the ship from a lethal hit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Player : MonoBehaviour
{
    #region Variables

    /// <summary>
    /// Inspector references to the temperature effect particles; the setter and TempSetFrozen keep
    /// exactly one of them playing per state.
    /// </summary>
    public Collider col3D;
    public ParticleSystem psTempBurned;
    public ParticleSystem psTempChilled;
    public ParticleSystem psTempFrozen;
    public TemperatureState tempState;
    public const float TEMPERATURE_DEFAULT = 50f;
    public const float TEMPERATURE_MAX = 100f;
    public const float TEMPERATURE_BURNED = 70f;
    public const float TEMPERATURE_CHILLED = 30f;
    public const float TEMPERATURE_MIN = 0f;
    bool _eleShieldOn;

    /// <summary>
    /// Fire-rate and speed multipliers passed to the ship skin's SetSpeed; the ENEMY group below is
    /// not read anywhere in this class.
    /// </summary>
    public const float TEMP_CHILLED_SPDMULT = 0.5f;
    public const float TEMP_CHILLED_SPDMULT_SHIELD = 0.75f;
    public const float TEMP_CHILLED_ATKSPDMULT = 1f;
    public const float TEMP_BURNED_ATKSPDMULT = 0.5f;
    public const float TEMP_BURNED_ATKSPDMULT_SHIELD = 0.75f;
    public const float TEMP_BURNED_DMGMULT = 3f;
    public const float TEMP_FROZEN_DUR = 3f;

    public const float TEMP_FROZEN_DUR_ENEMY = 10f;
    public const float TEMP_CHILLED_DUR_ENEMY = 5f;
    public const float TEMP_CHILLED_SPDMULT_ENEMY = 0.5f;
    public const float TEMP_BURNED_DUR_ENEMY = 5f;
    public const float TEMP_BURNED_DMGTAKEN_ENEMY = 1.25f;

    /// <summary>
    /// Backing value on a 0 to 100 scale; it is public, so writing it directly skips the clamping,
    /// HUD update and state changes the property performs.
    /// </summary>
    public float _temperature = TEMPERATURE_DEFAULT;
    public float temperature
    {
        get { return _temperature; }
        // Thresholds checked top-down: 100 or more dies, 70 to under 100 is burned, over 30 is
        // normal, over 0 is chilled, 0 is frozen. For example 70 gives burned, 30 gives chilled
        // and 30.1 gives normal.
        set
        {
            // While an elemental shield is up the new value is discarded, but the HUD and state
            // checks below still run on the unchanged temperature.
            _eleShieldOn = isElementalShieldOn;
            if (!_eleShieldOn)
                _temperature = Mathf.Clamp(value, TEMPERATURE_MIN, TEMPERATURE_MAX);
            if (GameManager.Instance.hud != null)
                GameManager.Instance.hud.SetTemperature(_temperature);
            if (!isDie)
            {
                // The isDie check above stops a dead ship from dying again or changing state; Die
                // may still run at 100 while canDie is false.
                if (_temperature >= TEMPERATURE_MAX)
                    Die();
                else if (_temperature >= TEMPERATURE_BURNED)
                {
                    // The tempState guards make the particle and speed changes happen only on a
                    // transition, not on every frame that writes the temperature.
                    if (tempState != TemperatureState.burned)
                    {
                        tempState = TemperatureState.burned;
                        if (!psTempBurned.isPlaying)
                            psTempBurned.Play();
                        psTempChilled.Stop();
                        psTempFrozen.Stop();
                        // With a Fire shield type the slowdown is milder: 0.75 instead of 0.5.
                        // With an elemental shield active the fire rate is left alone.
                        if (!_eleShieldOn)
                            playerCtrl.currentMGShipSkin.SetSpeed(PlayerController.Instance.shieldType == ShieldType.Fire ? TEMP_BURNED_ATKSPDMULT_SHIELD : TEMP_BURNED_ATKSPDMULT);
                        GameManager.Instance.hud.SetScreenColorTemp(tempState);
                    }
                }
                else if (_temperature > TEMPERATURE_CHILLED)
                {
                    if (tempState != TemperatureState.normal)
                    {
                        tempState = TemperatureState.normal;

                        psTempBurned.Stop();
                        psTempChilled.Stop();
                        psTempFrozen.Stop();
                        // Leaving any other state restores the default multiplier of 1; the
                        // constant is the chilled one, which also equals 1.
                        playerCtrl.currentMGShipSkin.SetSpeed(TEMP_CHILLED_ATKSPDMULT);
                        GameManager.Instance.hud.SetScreenColorTemp(tempState);
                    }
                }
                else if (_temperature > TEMPERATURE_MIN)
                {
                    if (tempState != TemperatureState.chilled)
                    {
                        tempState = TemperatureState.chilled;
                        psTempBurned.Stop();
                        psTempChilled.Play();
                        psTempFrozen.Stop();
                        // Entering chilled restores the normal fire-rate multiplier, for example
                        // after a frozen state set the speed to 0, unless an elemental shield other
                        // than Ice is up.
                        if (!_eleShieldOn || playerCtrl.shieldType == ShieldType.Ice)
                            playerCtrl.currentMGShipSkin.SetSpeed(TEMP_CHILLED_ATKSPDMULT);
                        GameManager.Instance.hud.SetScreenColorTemp(tempState);
                    }
                }
                else
                {
                    // Called on every write while the value is 0, so each such write restarts the
                    // frozen timer.
                    TempSetFrozen();
                }
            }
        }
    }
    /// <summary>
    /// Sum of all temperature changes requested during the current frame, applied and reset once in
    /// LateUpdate.
    /// </summary>
    float tempCurFrameDelta;
    public void AddTempInFrame(float delta) { tempCurFrameDelta += delta; }
    public float tempDecayPerSec = 1.5f, tempDecayMult = 1f;
    /// <summary>
    /// Seconds of freeze left; while above 0, Update pauses the drift back to the default
    /// temperature. -1 means not frozen yet.
    /// </summary>
    public float curTempFrozenDur = -1f;

    /// <summary>
    /// Resets the freeze to TEMP_FROZEN_DUR seconds. The ship skin speed goes to 0, and the chilled
    /// branch of the setter restores it later. Trace: at 0 the timer runs 3 s, then Update nudges
    /// the value above 0 and the setter switches to chilled.
    /// </summary>
    public void TempSetFrozen()
    {
        curTempFrozenDur = TEMP_FROZEN_DUR;
        if (tempState != TemperatureState.frozen)
        {
            tempState = TemperatureState.frozen;
            psTempFrozen.Play();
            psTempBurned.Stop();
            psTempChilled.Stop();
            playerCtrl.currentMGShipSkin.SetSpeed(0f);
            GameManager.Instance.hud.SetScreenColorTemp(tempState);
        }
    }

    public int currentPlayerType;
    public GameObject superWing;
    private PlayerController playerCtrl;
    public GameObject skinEffect;
    public GameObject goldenWingsEff;
    public GameObject cooldownGolden;
    public GameObject explo;
    public GameObject[] playerType;
    public GameObject exTakeBonus;
    public GameObject[] miniShip;

    [Header("Ship5")]
    public LineRenderer[] lazeMain;
    public LineRenderer[] lazeVien;
    public GameObject[] laserSkills;

    public ParticleSystem[] psLaserMuzzle5;
    public ParticleSystem[] psLaserImpact5;
    public TwoDLaserPack.LineBasedLaser[] lbls5;
    /// <summary>
    /// Lower and upper bounds for the random wait between shield pulses, passed to GetRandomWithin.
    /// </summary>
    float[] shieldPulseInterval = { 20, 25 };
    public float laser5sizeMult = 0.6f;
    Coroutine mIVibrate;

    [Header("Ship9")]
    public Transform ship9MainFire;
    public Transform ship9HeadFire;
    public SpriteRenderer imgHeadFire1;
    public SpriteRenderer imgHeadFire2;
    public SpriteRenderer imgMainFire;

    public List<Sprite> sprHead;
    public List<Sprite> sprMain;

    [Header("Ship10")]
    public Ship10Controller ship10Controller;
    public LineRenderer lazeMainLeft10;
    public LineRenderer lazeMainRight10;
    public LineRenderer lazeVienLeft10;
    public LineRenderer lazeVienRight10;
    public ParticleSystem[] psLaserMuzzle10;
    public ParticleSystem[] psLaserImpact10;

    /// <summary>
    /// Prefab pools registered once in Start via InitPool; entries with no prefab are skipped.
    /// </summary>
    public List<PrefabPool> objsToPool = new List<PrefabPool>();

    public bool isDie;
    private bool fade;
    private Vector3 savePosition;
    public GameObject safeZone;
    public GameObject safeSpaceShip8;
    private bool endless;
    private bool checkActive;
    private bool safeLife;
    private bool safeLifeShieldBomb;
    public bool isDieOnTutorial;
    private Vector3 startPos;
    /// <summary>
    /// Seconds left in the respawn fade; Update clears fade when it runs out, and WaitHideSafe
    /// reads fade to decide whether the safe zone stays visible.
    /// </summary>
    private float fadeTime = 2f;
    /// <summary>
    /// Seconds before the type-8 shield can trigger again, rolled on each activation.
    /// </summary>
    private float cooldownShield8;
    private WaitForSeconds waitShowShield8;
    private Coroutine waitShield8Coroutine;
    private WaitForSeconds waitHideEffWings;
    private Coroutine waitEffWingsCoroutine;
    /// <summary>
    /// Countdown to re-granting the try-now drone in the first campaign scene; it is reset to
    /// timeTrynowMini each time it fires.
    /// </summary>
    private float timeDown;
    private float timeTrynowMini = 27f; // thời gian ship tryNow tồn tại nếu ko nhận
    public MiniShipController currentDrone;
    public int savePowerDrone;

    public bool canDie = true; // set false for super spaceship

    /// <summary>
    /// Each pool entry is built from its inspector settings before it is added to PoolUtils, so it
    /// has to be ready before anything spawns from that pool.
    /// </summary>
    void InitPool()
    {
        for (int i = 0; i < objsToPool.Count; i++)
        {
            if (objsToPool[i].prefab == null)
                continue;
            objsToPool[i].inspectorInstanceConstructor();
            PoolUtils.AddToPool(objsToPool[i]);
            MGDebug.Log(DevId.Thanh, "Player init pool: " + objsToPool[i].prefab.name);
        }
    }

    /// <summary>
    /// True only when an MGElementalShield instance exists and reports itself activated; the
    /// temperature setter reads this on every write.
    /// </summary>
    public bool isElementalShieldOn
    {
        get
        {
            return MGElementalShield.instance != null && MGElementalShield.instance.isActivated;
        }
    }

    private static Player mInstance = null;
    /// <summary>
    /// Falls back to a scene search when Awake has not run yet; Awake then sets this object as the
    /// instance.
    /// </summary>
    public static Player Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = FindObjectOfType<Player>();
            }
            return mInstance;
        }
    }

    private Transform mTransform;

    #endregion

    public bool SafeLife
    {
        get
        {
            return safeLife;
        }
    }

    // FireIce
    public Animator shieldPulse_anim;
    public ParticleSystem shieldPulseIce_ps;
    public MGProgressBar shieldPulse_prog;
    public ParticleSystem shieldPulseFire_ps;
    public BulletController shieldPulseBulletCtrl;

    /// <summary>
    /// Caches the transform and the controller before Start and other scripts use them; startPos
    /// records the spawn position.
    /// </summary>
    void Awake()
    {
        mTransform = transform;
        mInstance = this;
        playerCtrl = PlayerController.Instance;
        startPos = mTransform.position;
    }

    /// <summary>
    /// Order matters here: pools first, then the starting ship and drone, boosters, card power,
    /// skin intro and PvP overrides, and the shield-pulse loop last.
    /// </summary>
    void Start()
    {
        InitPool();
        GameManager.Instance.startShip = ItemManager.startShip;

        waitHideEffWings = new WaitForSeconds(5);
        // Special mode decides the starting ship from the special drone or level. With no special
        // skin or drone, every ship skin index resets to 0.
        if (ItemManager.isSpecialMode)
        {
            if (!ItemManager.isSpecialSkin && !ItemManager.isSpecialDrone)
            {
                ItemManager.indexSkinSpaceship1 = 0;
                ItemManager.indexSkinSpaceship2 = 0;
                ItemManager.indexSkinSpaceship3 = 0;
                ItemManager.indexSkinSpaceship4 = 0;
                ItemManager.indexSkinSpaceship5 = 0;
                ItemManager.indexSkinSpaceship6 = 0;
                ItemManager.indexSkinSpaceship7 = 0;
                ItemManager.indexSkinSpaceship8 = 0;
                ItemManager.indexSkinSpaceship9 = 0;
                ItemManager.indexSkinSpaceship10 = 0;
            }

            if (ItemManager.isSpecialDrone)
            {
                // The drone level is 1-based: level 3 uses miniShip[2]. startShip becomes 0 for
                // level 1 and level+1 otherwise, so level 3 gives ship index 4.
                currentDrone = miniShip[ItemManager.levelDroneSpecial - 1].GetComponent<MiniShipController>();
                ChangeMiniShip(ItemManager.levelDroneSpecial);
                if (ItemManager.levelDroneSpecial == 1)
                    ItemManager.startShip = ItemManager.levelDroneSpecial - 1;
                else
                {
                    ItemManager.startShip = ItemManager.levelDroneSpecial + 1;
                    Debug.Log("ItemManager.startShipA:" + ItemManager.startShip);
                }
            }
            else
            {
                ItemManager.startShip = ItemManager.levelSpecial - 1;
            }
            Debug.Log("ItemManager.startShip:" + ItemManager.startShip);
        }
        else if (GameManager.Instance.isCampaign && GameManager.levelScene == 0 && ItemManager.shipTryNow != 0)
        {
            ItemManager.startShip = ItemManager.shipTryNow - 1;
        }
        endless = GameManager.Instance.endless;
        if (GameManager.Instance.bossCampaign ||
            GameManager.Instance.multiPlayer ||
            GameManager.Instance.fourPvP ||
            GameManager.Instance.isEvent)
        {
            // do nothing
        }
        else
        {
            // A non-default start ship counts as a booster for achievements and quests, but not in
            // scene 0.
            if (ItemManager.startShip != 0 && GameManager.levelScene != 0)
            {
                AchivermentManager.coutBoosterUse++;
                Singleton<AchivermentManager>.Instance.UpdateData();
                DailyQuestManager.UpdateData(1, TypeDailyQuest.OTHER, 28);
            }
            playerCtrl.UpdateLevelBull(ItemManager.startShip);
            ChangePlayer(ItemManager.startShip);
            if (ItemManager.startShip != 0)
                DailyQuestManager.UpdateData(1, TypeDailyQuest.OTHER, 31);

            ChangeMiniShip(ItemManager.miniShipTryNow);
            // Cleared after use so the next scene starts on the default ship unless it is set
            // again.
            ItemManager.startShip = 0;
        }


        savePosition = mTransform.localPosition;
        // The extra-life item is cancelled in multiplayer, 4-player PvP, boss campaign, event and
        // special-drone games. Otherwise the safe zone shows at spawn and the item counts as a
        // used booster.
        if (ItemManager.life)
        {
            if (GameManager.Instance.multiPlayer ||
                GameManager.Instance.fourPvP ||
                GameManager.Instance.bossCampaign ||
                GameManager.Instance.isEvent ||
                ItemManager.isSpecialDrone)
            {
                ItemManager.life = false;
            }
            else
            {
                safeZone.SetActive(true);
                AchivermentManager.coutBoosterUse++;
                Singleton<AchivermentManager>.Instance.UpdateData();
                DailyQuestManager.UpdateData(1, TypeDailyQuest.OTHER, 28);
            }
        }
        // Stored card power raises the bullet level, except in full-skill PvP and boss campaign,
        // where it is forced to 0.
        int cardPowerCL = DecodeData.Get(GAMESTATE.CARD_POWER, 0);
        if (ItemManager.isPvpFullSkill || GameManager.Instance.bossCampaign)
            cardPowerCL = 0;
        playerCtrl.LevelBullUp(cardPowerCL);

        MGShipSkinController skinCtrl = playerType[currentPlayerType].GetComponent<MGShipSkinController>();
        if (skinCtrl != null)
            skinCtrl.PlayIntro();

        if (GameManager.levelScene == 0 && GameManager.Instance.isCampaign)
            timeDown = timeTrynowMini;

        // Runs after LevelBullUp, so full-skill PvP always ends on level 13 regardless of card
        // power.
        if (ItemManager.isPvpFullSkill)
        {
            PlayerController.Instance.levelBull = 13;
            PlayerController.Instance.levelBulletSave = 12;
        }

        // A random PvP ship replaces the ship chosen above.
        if (ItemManager.IsPVPRandomShip())
        {
            var plc = PlayerController.Instance;
            plc.typeBull = ItemManager.pvpRandomShip;
            ChangePlayer(plc.typeBull);
        }

        StartCoroutine(ShieldPulse());
    }

    /// <summary>
    /// Polls every 0.5 s while the shield type is Normal or invincibility is off, keeping the
    /// progress bar hidden. Once both allow it, it fills the bar over a random interval, fires an
    /// Ice or Fire pulse that sets the pulse bullets' temperature effect, and starts a fresh copy
    /// of itself for the next cycle.
    /// </summary>
    IEnumerator ShieldPulse()
    {
        while (PlayerController.Instance.shieldType == ShieldType.Normal || !ItemManager.activeInvi)
        {
            if (shieldPulse_prog.gameObject.activeSelf)
                shieldPulse_prog.gameObject.SetActive(false);
            yield return new WaitForSeconds(0.5f);
        }
        float interval = shieldPulseInterval.GetRandomWithin();
        shieldPulse_prog.gameObject.SetActive(true);
        shieldPulse_prog.TweenProgress(0, 1, interval);
        yield return new WaitForSeconds(interval);
        // Invincibility is checked again because it may have ended during the wait; in that case
        // no pulse fires but the loop restarts anyway.
        if (ItemManager.activeInvi)
        {
            if (PlayerController.Instance.shieldType == ShieldType.Ice)
            {
                shieldPulseIce_ps.Play();
                shieldPulse_anim.Play("Pulse");
                shieldPulseBulletCtrl.tempState = TemperatureState.chilled;
            }
            else if (PlayerController.Instance.shieldType == ShieldType.Fire)
            {
                shieldPulseFire_ps.Play();
                shieldPulse_anim.Play("Pulse");
                shieldPulseBulletCtrl.tempState = TemperatureState.burned;
            }
        }
        StartCoroutine(ShieldPulse());
    }

    /// <summary>
    /// checkActive blocks re-entry until ReCheckShieldShip8 clears it after the cooldown. The
    /// shield shows for 5 s, with safeLife on and the pulse bar hidden.
    /// </summary>
    public void ActiveShield()
    {
        if (!checkActive)
        {
            Debug.Log("Shield 8 Active");
            safeSpaceShip8.SetActive(true);
            Invoke("DeactiveShield", 5);
            // The integer overload of Random.Range excludes its upper bound, so the cooldown is a
            // whole number from 15 to 21 seconds.
            cooldownShield8 = Random.Range(15, 22);
            waitShowShield8 = new WaitForSeconds(cooldownShield8);
            waitShield8Coroutine = StartCoroutine(ReCheckShieldShip8());
            checkActive = true;
            safeLife = true;
            shieldPulse_prog.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Sets a separate protection flag checked by OnTriggerEnter2D; ChangePlayer clears it for
    /// every ship except type 8.
    /// </summary>
    public void ActiveShieldBomb(bool safe)
    {
        safeLifeShieldBomb = safe;
    }

    /// <summary>
    /// Reached through Invoke from ActiveShield and Invisiable. A later ActiveSafeZone runs
    /// CancelInvoke, which drops a pending call here.
    /// </summary>
    void DeactiveShield()
    {
        safeSpaceShip8.SetActive(false);
        safeLife = false;
    }

    /// <summary>
    /// Gives 2 s of protection from lethal hits without showing the safe zone.
    /// </summary>
    public void Invisiable()
    {
        safeLife = true;
        Invoke("DeactiveShield", 2);
    }

    IEnumerator ReCheckShieldShip8()
    {
        yield return waitShowShield8;
        checkActive = false;
    }
    /// <summary>
    /// Runs after all Update heat sources, so one clamped change per frame goes through the setter.
    /// Trace: +12 requested in a frame applies +5.
    /// </summary>
    void LateUpdate()
    {
        if (tempCurFrameDelta != 0)
        {
            temperature += Mathf.Clamp(tempCurFrameDelta, -TEMP_MAX_FRAME_DELTA, TEMP_MAX_FRAME_DELTA);
            tempCurFrameDelta = 0;
        }
    }

    public const float TEMP_MAX_FRAME_DELTA = 5f;
    /// <summary>
    /// Per frame: ends the respawn fade, re-grants the try-now drone, drifts the temperature back
    /// toward 50 unless frozen, and counts the freeze down.
    /// </summary>
    void Update()
    {
        if (fade)
        {
            fadeTime -= Time.deltaTime;
            if (fadeTime <= 0)
            {
                fade = false;
            }
        }

        if (GameManager.levelScene == 0 && GameManager.Instance.isCampaign)
        {
            timeDown -= Time.deltaTime;
            if (timeDown <= 0)
            {
                ChangeMiniShip(ItemManager.miniShipTryNow);
                timeDown = timeTrynowMini;
            }
        }

        // The drift is 25% slower in the burned or chilled ranges. Trace: at 80 with a 0.02 s
        // frame and both defaults, the step is 0.02 × 1 × 1.125 = 0.0225 toward 50.
        if (temperature != TEMPERATURE_DEFAULT && curTempFrozenDur <= 0)
            temperature = Mathf.MoveTowards(temperature, TEMPERATURE_DEFAULT, Time.deltaTime * tempDecayMult * (temperature >= TEMPERATURE_BURNED || temperature <= TEMPERATURE_CHILLED ? tempDecayPerSec * 0.75f : tempDecayPerSec));

        if (curTempFrozenDur > 0)
            curTempFrozenDur -= Time.deltaTime;
    }

    /// <summary>
    /// Sets type and level together, saves the level as the restore value, swaps the ship, then
    /// resizes the laser effects for types 4, 9 and 8.
    /// </summary>
    public void SetShip(int type, int level)
    {
        playerCtrl.typeBull = type;
        playerCtrl.levelBull = level;
        playerCtrl.levelBulletSave = level;
        ChangePlayer(playerCtrl.typeBull);
        if (playerCtrl.typeBull == 4)
        {
            SetLevelLaze(false);
        }
        if (playerCtrl.typeBull == 9)
        {
            // A saved state of 2 means the type-9 ship already used its relife in endless;
            // ChangeLife is applied again so it stays in that state.
            if (PlayerPrefs.GetInt(GAMESTATE.STATE_GUN10_ENDLESS, 1) == 2)
                ship10Controller.ChangeLife();
            SetLevelLaze10();
        }
        if (playerCtrl.typeBull == 8)
        {
            SetLevelLaze9();
        }
    }

    public int GetPower()
    {
        return playerCtrl.levelBull;
    }

    public int GetTypeShip()
    {
        if (playerCtrl != null)
        {
            return playerCtrl.typeBull;
        }
        else
        {
            playerCtrl = PlayerController.Instance;
            return playerCtrl.typeBull;
        }
    }

    /// <summary>
    /// Maps ship type and skill to a sprite index: base index per type, with skill variants for
    /// some types; type 9 always maps to 18. Single-player adds 1. Trace: type 0, skill 2, one
    /// player gives 9 + 1 = 10.
    /// </summary>
    public static int GetPvPShipImageIndex(int typeSpaceShip, int skill, bool twoPlayer)
    {
        int index = 0;
        switch (typeSpaceShip)
        {
            case 0:
                index = 0;
                if (skill == 1)
                {
                    index = 17;
                }
                if (skill == 2)
                {
                    index = 9;
                }
                if (skill == 3)
                {
                    index = 10;
                }
                break;
            case 1:
                index = 1;
                if (skill == 1)
                {
                    index = 11;
                }
                break;
            case 2:
                index = 2;
                if (skill == 1)
                {
                    index = 12;
                }
                break;
            case 3:
                index = 3;
                if (skill == 1)
                {
                    index = 15;
                }
                break;
            case 4:
                index = 4;
                if (skill == 1)
                {
                    index = 13;
                }
                if (skill == 2)
                {
                    index = 16;
                }
                break;
            case 5:
                index = 5;
                break;
            case 6:
                index = 6;
                if (skill == 1)
                {
                    index = 14;
                }
                break;
            case 7:
                index = 7;
                break;
            case 8:
                index = 8;
                break;
            case 9:
                index = 18;
                break;
        }
        if (twoPlayer)
        {
            return index;
        }
        else
        {
            return index + 1;
        }
    }

    /// <summary>
    /// Respawn: restores the controller defaults, re-arms the type-8 shield and opens a 3 s fade
    /// with the safe zone. ReCheck is scheduled after ActiveSafeZone, whose CancelInvoke would
    /// otherwise remove it.
    /// </summary>
    public void Relife()
    {
        if (ItemManager.isSpecialDrone)
            ChangeMiniShip(ItemManager.levelDroneSpecial);
        playerCtrl.SetDefaut();
        fade = true;
        checkActive = false;
        ActiveSafeZone();
        fadeTime = 3f;
        Invoke("ReCheck", 3);
        isDie = false;
        if (SingletonGame<PowerController>.Instance != null)
            SingletonGame<PowerController>.Instance.UpdateText();
        if(MGBossController.instance != null)
        {
            MGBossController.instance.anim.SetBool("isPlayerDead", false);
        }
    }

    /// <summary>
    /// Hides the safe zone at the end of the respawn window scheduled by Relife.
    /// </summary>
    public void ReCheck()
    {        
        if(safeZone != null)
        {
            safeZone.SetActive(false);
        }
        else
        {
            Debug.LogError("safeZone nullllllllllllllllll");
        }
    }

    public void EndLife()
    {
        Invisiable();
    }

    /// <summary>
    /// Re-enables the 2D collider; the safe zone is hidden only in endless mode.
    /// </summary>
    public void EndLife2()
    {
        if (endless)
        {
            safeZone.SetActive(false);
        }
        GetComponent<Collider2D>().enabled = true;
    }

    #region First Tutorial
    /// <summary>
    /// True only while both the tutorial-pass flag and the stored level are still 0.
    /// </summary>
    public static bool IsFirstToutorial()
    {
        return PlayerPrefs.GetInt("firstTutorialPass", 0) == 0 && DecodeData.Get(GAMESTATE.LEVEL, 0) == 0;
    }

    /// <summary>
    /// Clears the tutorial's power-ups and stores level 1 in both PlayerPrefs and DecodeData so the
    /// two sources agree.
    /// </summary>
    public static void PassFirstToutorial()
    {
        ItemManager.powerUp = false;
        ItemManager.numPower = 0;
        ItemManager.superPower = false;
        ItemManager.numSuper = 0;

        PlayerPrefs.SetInt("Level", 1);
        DecodeData.Set(GAMESTATE.LEVEL, 1);
        PlayerPrefs.SetInt("firstTutorialPass", 1);
    }
    #endregion


    /// <summary>
    /// Vibrates and plays the explode animation on the active ship skin, if it has one.
    /// </summary>
    public void MGSkin_Die()
    {
        UIRewardAll.instance.Vibrate(2);
        MGShipSkinController skinCtrl = playerType[currentPlayerType].GetComponent<MGShipSkinController>();
        if (skinCtrl != null)
            skinCtrl.Explode();
    }

    /// <summary>
    /// Tutorial death: effects and vibration, position saved, ship hidden. Revival is immediate
    /// under the 0.1 time scale, otherwise after 1 s.
    /// </summary>
    void DieOnTutorial()
    {
        isDieOnTutorial = true;
        Singleton<SoundManager>.Instance.PlaySoundFx(GAMESTATE.SOUND_EXPLOSE1);
        // The vibration runs on ItemManager because this ship is deactivated below.
        if (mIVibrate != null)
            ItemManager.Instance.StopCoroutine(mIVibrate);
        mIVibrate = ItemManager.Instance.StartCoroutine(IVibrate());
        Instantiate(explo, mTransform.position, Quaternion.identity);
        MGSkin_Die();
        savePosition = mTransform.position;
        gameObject.SetActive(false);
        if (Time.timeScale == 0.1f)
            RealiveOnTutorial();
        else
            Invoke("RealiveOnTutorial", 1);
    }

    /// <summary>
    /// Two bursts of vibration about one second long, pulsing every 0.05 s, with a 0.4 s pause
    /// between them.
    /// </summary>
    IEnumerator IVibrate()
    {
        float interval = 0.05f;
        WaitForSeconds wait = new WaitForSeconds(interval);
        for (float t = 0; t < 1f; t += interval)
        {
            Handheld.Vibrate();
            yield return wait;
        }
        yield return new WaitForSeconds(.4f);
        for (float t = 0; t < 1f; t += interval)
        {
            Handheld.Vibrate();
            yield return wait;
        }
    }

    /// <summary>
    /// Restores the saved position, reactivates the ship and gives it the safe zone.
    /// </summary>
    public void RealiveOnTutorial()
    {
        isDieOnTutorial = false;
        mTransform.position = savePosition;
        GameManager.Instance.countMove = 2; // set a fake check move
        gameObject.SetActive(true);
        ActiveSafeZone();
    }
    private void HideFxPoison()
    {
        playerCtrl.fxBeFrozen.SetActive(false);
    }
    /// <summary>
    /// Collisions do nothing once a multiplayer or 4-player PvP match is won or lost.
    /// </summary>
    void OnTriggerEnter2D(Collider2D c)
    {
        if (GameManager.state == GameManager.State.Lose4PvP ||
            GameManager.state == GameManager.State.LoseMulti ||
            GameManager.state == GameManager.State.Win4Pvp ||
            GameManager.state == GameManager.State.WinMulti) return;
        if (c.CompareTag("poison"))
        {
            UIRewardAll.instance.Vibrate(1);
            playerCtrl.fxBeFrozen.SetActive(true);
            Invoke("HideFxPoison", 2.5f);
            // Poison halves the bullet level and the drone power with integer division: level 7
            // becomes 3 and level 1 becomes 0.
            playerCtrl.levelBull = playerCtrl.levelBull / 2;
            playerCtrl.levelBulletSave = playerCtrl.levelBull;
            if (currentDrone != null)
            {
                currentDrone.levelPower = currentDrone.levelPower / 2;
                currentDrone.CheckState();
            }
            Debug.Log("Trung Poison: " + playerCtrl.levelBull);
            if (SingletonGame<PowerController>.Instance != null)
            {
                SingletonGame<PowerController>.Instance.UpdateText();
            }
        }
        if (c.gameObject.tag == "Ebull" || c.gameObject.tag == "ShieldEnemy")
        {
            // An enemy bullet or shield kills only if no protection applies: bomb shield, safe
            // zone or golden-wing window, invincibility item, a pending win, or being already
            // dead.
            if (!safeLifeShieldBomb && GameManager.state != GameManager.State.WaitWin && !isDie && !ItemManager.isInvi && !safeLife && GameManager.state != GameManager.State.Win4Pvp)
            {
                Die();
            }
        }
    }

    GameObject objExp;
    public void Die()
    {
        // Non-killable ship: effects only, plus a death counter on the debug overlay if one
        // exists; the state is left unchanged.
        if (!canDie)
        {
            // The explosion object is created once and reused by moving it and replaying its
            // particles.
            if(objExp == null)
                objExp = Instantiate(explo, mTransform.position, Quaternion.identity);
            MGSkin_Die(); 
            objExp.transform.position = mTransform.position;
            objExp.GetComponentInChildren<ParticleSystem>().Play();
            Singleton<SoundManager>.Instance.PlaySoundFx(GAMESTATE.SOUND_EXPLOSE1);
            if (MGDebugHotkey.instance != null)
            {
                if (string.IsNullOrEmpty(MGDebugHotkey.instance.txtDeaths.text))
                    MGDebugHotkey.instance.txtDeaths.text = "1";
                else
                    MGDebugHotkey.instance.txtDeaths.text = (int.Parse(MGDebugHotkey.instance.txtDeaths.text) + 1) + string.Empty; // cast to string
            }
            return;
        }
        else
        {
            if (MGBossController.instance != null)
            {
                MGBossController.instance.anim.SetBool("isPlayerDead", true);
                if (MGBossController.instance.asPlayerDieLaugh != null && MGBossController.instance.asPlayerDieLaugh.gameObject.activeSelf)
                    MGBossController.instance.asPlayerDieLaugh.Play();
            }
            if (MGPongGame.instance != null && MGPongGame.instance.isGameStarted)
                MGPongGame.instance.StopGame();
            // The controller's fire-shield start flag is cleared on every killable death, before
            // any branch returns.
            playerCtrl.isFireSheildStart = false;
            // A held life item absorbs the death: it is used up, the safe zone is hidden and
            // Invisiable gives 2 s of protection.
            if (ItemManager.life)
            {
                if (TSingleton<GameContext>.Instance.isTutorial)
                {
                    DieOnTutorial();
                    return;
                }
                if(objExp == null)
                    objExp = Instantiate(explo, mTransform.position, Quaternion.identity);
                objExp.transform.position = mTransform.position;
                objExp.GetComponentInChildren<ParticleSystem>().Play();
                Singleton<SoundManager>.Instance.PlaySoundFx(GAMESTATE.SOUND_EXPLOSE1);
                safeZone.SetActive(false);
                ItemManager.life = false;
                EndLife();
                return;
            }
            GamePlayMode gameMode = GameManager.Instance.GetGameMode();
            if (endless)
            {
                // Endless with lives left comes from the endless counter, or from PvP lives in
                // PvP. The first death of a type-9 ship uses its own relife and costs no life.
                if (GameManager.Instance.endlessLife > 0 || (gameMode == GamePlayMode.PVP && PvPGameManager.playerData.life > 0))
                {
                    if (playerCtrl.typeBull == 9)
                    {
                        ship10Controller.DisableSkill();
                        if (!ship10Controller.isRelife)
                        {
                            PlayerPrefs.SetInt(GAMESTATE.STATE_GUN10_ENDLESS, 2);
                            ship10Controller.ChangeLife();
                            ActiveSafeZone();
                            return;
                        }
                        else
                        {
                            ship10Controller.StopSkill();
                            ship10Controller.ReStartSkill();
                        }
                    }
                    if (TSingleton<GameContext>.Instance.isTutorial)
                    {
                        DieOnTutorial();
                        return;
                    }
                    ActiveSafeZone();
                    if (gameMode == GamePlayMode.PVP)
                    {
                        PvPGameManager.playerData.life--;
                        TSingleton<PvPGameFlowHandler>.Instance.FireGameEvent(PvPSyncDataCode.GameDataChange, PvPGameManager.playerData);
                    }
                    else
                    {
                        GameManager.Instance.LoseLife();
                        GameManager.Instance.SaveLife();
                    }
                    Instantiate(explo, mTransform.position, Quaternion.identity);
                    MGSkin_Die();
                    Singleton<SoundManager>.Instance.PlaySoundFx(GAMESTATE.SOUND_EXPLOSE1);
                    // The bullet level after death is roughly halved: level 7 gives (8 / 2) - 1 =
                    // 3, and level 0 gives -1, clamped to 0.
                    int powerOnDie = (playerCtrl.levelBull + 1) / 2 - 1;
                    if (powerOnDie < 0)
                        powerOnDie = 0;
                    playerCtrl.DownBull(powerOnDie);
                    if (playerCtrl.typeBull == 4)
                    {
                        SetLevelLaze(false);
                    }
                    EndLife();
                    if (SingletonGame<PowerController>.Instance != null)
                        SingletonGame<PowerController>.Instance.UpdateText();
                    // While lives remain the ship stays alive; only the last life sets GameOver,
                    // and not in multiplayer or 4-player PvP.
                    if (gameMode == GamePlayMode.PVP)
                    {
                        if (PvPGameManager.playerData.life > 0) return;
                    }
                    else if (GameManager.Instance.endlessLife > 0)
                        return;
                    if (!GameManager.Instance.multiPlayer && !GameManager.Instance.fourPvP)
                    {
                        GameManager.state = GameManager.State.GameOver;
                    }
                }
            }
            // Outside endless, the type-9 relife also absorbs one death before the ship can be
            // destroyed.
            if (!endless && playerCtrl.typeBull == 9)
            {
                ship10Controller.DisableSkill();
                if (!ship10Controller.isRelife)
                {
                    ship10Controller.ChangeLife();
                    ActiveSafeZone();
                    return;
                }
            }
            if (TSingleton<GameContext>.Instance.isTutorial)
            {
                DieOnTutorial();
                return;
            }
            Singleton<SoundManager>.Instance.PlaySoundFx(GAMESTATE.SOUND_EXPLOSE1);
            Instantiate(explo, mTransform.position, Quaternion.identity);
            MGSkin_Die();
            // Final death: the ship is hidden and marked dead, the frozen state is broken, and PvP
            // opponents get a death event.
            isDie = true;
            gameObject.SetActive(false);
            playerCtrl.BreakFrozen();
            if (GameManager.Instance.multiPlayer || GameManager.Instance.fourPvP)
                TSingleton<PvPGameFlowHandler>.Instance.FireGameEvent(PvPSyncDataCode.Death, null);
            if (!endless && !GameManager.Instance.fourPvP)
                GameManager.state = GameManager.State.GameOver;
            // The save-me dialog appears only for a single-player game over.
            if (GameManager.state == GameManager.State.GameOver && !GameManager.Instance.multiPlayer)
                UIGameplay.instance.dialogSaveMe.SetActive(true);
        }
    }

    /// <summary>
    /// PvP-life variant of the endless death: it always takes a PvP life and hides the ship once
    /// none are left.
    /// </summary>
    void DieInEndless()
    {
        if (TSingleton<GameContext>.Instance.isTutorial)
        {
            DieOnTutorial();
            return;
        }
        ActiveSafeZone();
        PvPGameManager.playerData.life--;
        GameManager.Instance.SaveLife();

        Instantiate(explo, mTransform.position, Quaternion.identity);
        MGSkin_Die();
        Singleton<SoundManager>.Instance.PlaySoundFx(GAMESTATE.SOUND_EXPLOSE1);
        int powerOnDie = (playerCtrl.levelBull + 1) / 2 - 1;
        if (powerOnDie < 0)
            powerOnDie = 0;
        playerCtrl.DownBull(powerOnDie);
        if (playerCtrl.typeBull == 4)
        {
            SetLevelLaze(false);
        }
        if (playerCtrl.typeBull == 9)
        {
            SetLevelLaze10(false);
        }
        EndLife();
        if (SingletonGame<PowerController>.Instance != null)
        {
            SingletonGame<PowerController>.Instance.UpdateText();
        }
        if (PvPGameManager.playerData.life > 0)
            return;
        isDie = true;
        playerCtrl.BreakFrozen();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Turns on the safe zone and safeLife for 3 s. CancelInvoke removes every pending Invoke on
    /// this component, including DeactiveShield, ReCheck, HideFxPoison and RealiveOnTutorial.
    /// </summary>
    public void ActiveSafeZone()
    {
        safeLife = true;
        CancelInvoke();
        Debug.Log("Active");
        if (safeZone != null)
        {
            safeZone.SetActive(true);
        }
        else
        {
            Debug.LogError("safeZone nullllllllllllllllll");
        }

        // Only one hide timer runs at a time; a new activation restarts the 3 s window.
        if (waitHideSafeCoroutine != null)
            StopCoroutine(waitHideSafeCoroutine);
        waitHideSafeCoroutine = StartCoroutine(WaitHideSafe());
    }

    Coroutine waitHideSafeCoroutine;
    IEnumerator WaitHideSafe()
    {
        yield return new WaitForSeconds(3);
        // After 3 s the zone stays visible only if the respawn fade is still running; safeLife
        // ends either way.
        if (safeZone != null)
            safeZone.SetActive(fade);
        else
            Debug.LogError("safeZone nullllllllllllllllll");
        safeLife = false;
        Debug.Log("DeActive");
    }

    /// <summary>
    /// The bonus effect is parented to the ship so it follows its movement.
    /// </summary>
    public void SpawEffectTakeBonus()
    {
        GameObject effect = Instantiate(exTakeBonus, mTransform.position, Quaternion.identity);
        effect.transform.parent = mTransform;
    }

    /// <summary>
    /// Sizes the type-4 laser from the bullet level, or 13 in super mode, times laser5sizeMult.
    /// Both line widths come from start, scaled by the laser's start and end scale. Trace: level 5
    /// gives length 3 and start 0.98 for the default skin.
    /// </summary>
    public void SetLevelLaze(bool sp = false)
    {
        for (int i = 0; i < laserSkills.Length; i++)
        {
            laserSkills[i].SetActive(false);
        }
        // Only the laser for the current ship-5 skin index stays enabled.
        laserSkills[ItemManager.indexSkinSpaceship5].SetActive(true);
        float length = 0f;
        length = playerCtrl.levelBull;
        if (sp || playerCtrl.super)
        {
            length = 13;
        }
        length *= laser5sizeMult;
        float start = 0.5f + 0.16f * length;
        float end = 0.1f + 0.01f * length;

        if (ItemManager.indexSkinSpaceship5 == 1)
        {
            start = 0.55f + 0.16f * length;
            end = 0.15f + 0.01f * length;
        }
        else if (ItemManager.indexSkinSpaceship5 == 2)
        {
            start = 0.6f + 0.16f * length;
            end = 0.15f + 0.015f * length;
        }
        TwoDLaserPack.LineBasedLaser curlbl = null;
        if (playerCtrl.typeBull != 4)
            curlbl = playerType[playerCtrl.typeBull].GetComponentInChildren<TwoDLaserPack.LineBasedLaser>();
        else
            curlbl = lbls5[ItemManager.indexSkinSpaceship5];

        float startScale = 1;
        float endScale = 1;
        if (curlbl != null)
        {
            startScale = curlbl.laserStartScale;
            endScale = curlbl.laserEndScale;
        }

        lazeMain[ItemManager.indexSkinSpaceship5].startWidth = start * startScale;
        lazeMain[ItemManager.indexSkinSpaceship5].endWidth = start * endScale;

        if (playerCtrl.typeBull == 4)
        {
            psLaserMuzzle5[ItemManager.indexSkinSpaceship5].transform.localScale = Vector3.one * (1 + length * 0.6f);
            psLaserImpact5[ItemManager.indexSkinSpaceship5].transform.localScale = Vector3.one * (1 + length * 0.2f);
            // Thinner beams get a larger texture scale within the laser's bounds; at level 0 the
            // length is 0, 1/0 is infinity, and it clamps to the maximum.
            if (curlbl != null)
                curlbl.laserTexScale = Mathf.Clamp(1f / length, curlbl.minLaserTexScale, curlbl.maxLaserTexScale);
        }

        // Super mode uses sub-list 11 and a fixed arc; otherwise the arc widens by 0.02 per bullet
        // level. Level 5 gives -0.25 to 0.25.
        if (sp || playerCtrl.super)
        {
            curlbl.ActiveSubList(11);
            curlbl.SetArcY(-0.37f, 0.37f);
        }
        else if (!playerCtrl.super)
        {
            curlbl.SetArcY(-0.15f - 0.02f * playerCtrl.levelBull, 0.15f + 0.02f * playerCtrl.levelBull);
            curlbl.ActiveSubList(playerCtrl.levelBull);
        }
    }

    /// <summary>
    /// Picks the fire sprites for the current ship-9 skin and stretches the flames with the level.
    /// Trace: level 6 gives x = 0.95 and a head scale of 1.65; sp fixes x at 1.4.
    /// </summary>
    public void SetLevelLaze9(bool sp = false)
    {
        imgMainFire.sprite = sprMain[ItemManager.indexSkinSpaceship9];
        imgHeadFire1.sprite = sprHead[ItemManager.indexSkinSpaceship9];
        imgHeadFire2.sprite = sprHead[ItemManager.indexSkinSpaceship9];
        int length = playerCtrl.levelBull;
        if (sp || playerCtrl.super)
        {
            length = 13;
        }
        float x = 0;
        if (sp)
            x = 1.4f;
        else
            x = 0.5f + (0.075f * length);
        ship9MainFire.localScale = new Vector3(x, ship9MainFire.localScale.y, ship9MainFire.localScale.z);

        float headScale = 0.7f + x;
        ship9HeadFire.localScale = new Vector3(headScale, headScale, headScale);
    }

    /// <summary>
    /// Sets both type-9 laser beams to one width. Trace: level 10 gives 0.6 + 0.7 = 1.3. Texture
    /// and particle sizes change only outside super mode.
    /// </summary>
    public void SetLevelLaze10(bool sp = false)
    {
        for (int i = 0; i < laserSkills.Length; i++)
        {
            laserSkills[i].SetActive(false);
        }
        laserSkills[ItemManager.indexSkinSpaceship5].SetActive(true);
        int length = playerCtrl.levelBull;
        if (sp || playerCtrl.super)
        {
            length = 13;
        }
        float startWidth = 0.6f + (0.1f * length * 0.7f);
        float endWidth = 0.2f + (0.005f * length);
        lazeMainLeft10.startWidth = startWidth;
        lazeMainLeft10.endWidth = startWidth;
        lazeMainRight10.startWidth = startWidth;
        lazeMainRight10.endWidth = startWidth;
        TwoDLaserPack.LineBasedLaser[] lasers = playerType[playerCtrl.typeBull].GetComponentsInChildren<TwoDLaserPack.LineBasedLaser>();
        if (!sp && !playerCtrl.super)
        {
            foreach (var lbl in lasers)
            {
                lbl.laserTexScale = Mathf.Clamp(1f / length, lbl.minLaserTexScale, lbl.maxLaserTexScale);
            }

            foreach (ParticleSystem psm in psLaserMuzzle10)
                psm.transform.localScale = Vector3.one * (1f + length * 0.3f);
            foreach (ParticleSystem psi in psLaserImpact10)
                psi.transform.localScale = Vector3.one * (1f + length * 0.12f);
        }
    }

    /// <summary>
    /// Shows only the chosen body from playerType, then applies that type's laser setup. Leaving
    /// type 8 clears its bomb shield and cancels shield preparation.
    /// </summary>
    public void ChangePlayer(int type)
    {
        Debug.Log("ChangePlayer:" + type);
        currentPlayerType = type;
        for (int i = 0; i < playerType.Length; i++)
        {
            playerType[i].SetActive(false);
        }
        playerType[type].SetActive(true);
        if (type == 4)
        {
            SetLevelLaze(false);
        }
        if (type == 9)
        {
            SetLevelLaze10(false);
        }

        if (type == 8)
        {
            playerCtrl.isFireSheildStart = false;
            SetLevelLaze9(false);
        }
        else
        {
            ActiveShieldBomb(false);
            playerCtrl.CancelPrepareSheild();
        }
    }

    /// <summary>
    /// Type is 1-based, and 0 means keep the current drone. Types 7 and 8 last 25 s unless a
    /// special drone is in use; other drones use a lifetime large enough to stay.
    /// </summary>
    public void ChangeMiniShip(int type) // ship drone
    {
        if (type == 0)
            return;

        for (int i = 0; i < miniShip.Length; i++)
        {
            miniShip[i].SetActive(false);
        }
        miniShip[type - 1].SetActive(true);
        miniShip[type - 1].GetComponent<MiniShipController>().posOrder = 1;
        if ((type == 7 || type == 8) && !ItemManager.isSpecialDrone)
            miniShip[type - 1].GetComponent<MiniShipController>().timeLife = 25;
        else
            miniShip[type - 1].GetComponent<MiniShipController>().timeLife = 100000;
    }

    /// <summary>
    /// Starts super mode: notifies PvP, shows the wing and resets the super timer. Lasers are
    /// resized to their maximum with level 13.
    /// </summary>
    public void SuperPower()
    {
        SuperWingPVPHandler.Instance.SendPVPSuperWingEvent();
        UIRewardAll.instance.Vibrate(1);
        playerCtrl.super = true;
        playerCtrl.timesuper = 0;
        superWing.SetActive(true);
        if (playerCtrl.typeBull == 4)
        {
            SetLevelLaze(true);
        }
        if (playerCtrl.typeBull == 9)
        {
            SetLevelLaze10(true);
        }
        // Super wing 4 adds the golden-wing effect once, and the activeInHierarchy check prevents
        // a second timer from starting.
        if (Singleton<ItemManager>.Instance.GetSuperWingUsing() == 4)
        {
            if (!goldenWingsEff.activeInHierarchy)
            {
                waitEffWingsCoroutine = StartCoroutine(WaitHideEffWings());
            }
        }
    }

    /// <summary>
    /// Five seconds of golden-wing protection: safeLife is on and the cooldown marker is shown.
    /// </summary>
    IEnumerator WaitHideEffWings()
    {
        goldenWingsEff.SetActive(true);
        safeLife = true;
        cooldownGolden.SetActive(true);
        yield return waitHideEffWings;
        safeLife = false;
        cooldownGolden.SetActive(false);
        goldenWingsEff.SetActive(false);
    }

    public bool IsDeath
    {
        get
        {
            return isDie;
        }
    }

}
