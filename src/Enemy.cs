/*
 * Runs one enemy or boss through its life: health and max-health scaling, firing, an optional
 * shield cycle, fast, teleport and fly attacks, status effects, death effects and bonus drops.
 * Damage comes in through the trigger callbacks or direct calls such as TakeDame and
 * TakeDamageByLazer, and all of it goes through AddHealth or the health setter. CheckDie then
 * refills the enemy, tears a boss down through BossDes, or calls Des, which returns a regular
 * enemy to the pool. Per-life setup runs as OnEnable, then Start on the first life only, then
 * StartNew, which builds maxHp from whatever health is already set, for example by SetInfo. Static
 * state shared with other code, GameManager.aliveEnemies and SpawnEnemy.count, is kept balanced by
 * two flags so that each life is added and counted once.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;

public class Enemy : MonoBehaviour
{
    /// <summary>
    /// Prefabs instantiated in Awake into psPlayOnDes, but only when that array is empty. The
    /// resulting particle systems sit at the enemy's origin and are played in Des.
    /// </summary>
    public GameObject[] psPlayOnDesPrefabs;
    public ParticleSystem[] psPlayOnDes;
    /// <summary>
    /// When set, StartNew skips the sprite change and the delayed start animation, and Fire spawns
    /// nothing even if isFire is on.
    /// </summary>
    public bool squid;
    /// <summary>
    /// Tracks membership in GameManager.aliveEnemies. OnEnable adds only while this is false, and
    /// each removal path (OnDisable, Des, HideLuckyEnemy) removes only while it is true. This class
    /// therefore adds the enemy at most once per enable and removes it at most once.
    /// </summary>
    private bool addedToAliveEnemies;
    /// <summary>
    /// True while this life is included in SpawnEnemy.count. Des decrements the count only when
    /// this is set and then clears it, so each counted life is uncounted once.
    /// </summary>
    private bool countedInSpawn;
    /// <summary>
    /// Every assignment to health is passed to OnHpChanged as a delta, so subclasses can alter the
    /// value that is stored. The health bar is refreshed only while its object is active, and it is
    /// hidden once hp reaches zero or below. Writing the hp field directly skips both steps.
    /// </summary>
    public float health
    {
        get {  return hp; }
        set {
            value = OnHpChanged(value - hp);
            hp = value;
            if (healthBar != null && healthBar.gameObject.activeSelf)
            {
                UpdateHealthBar();
                if (hp <= 0.0f)
                    healthBar.gameObject.SetActive(false);
            }
        }
    }

    public void UpdateHealthBar()
    {
        // Fraction of max health. For example, hp 30 of maxHp 120 gives 0.25. A maxHp of zero
        // gives a non-finite value.
        healthBar.progress = hp / maxHp;
    }

    public bool useDefaultExplosion = true;

    public bool enableDamage = true;

    /// <summary>
    /// The three durations use -1 to mean no effect. Update counts positive values down. The first
    /// frame a value is at or below zero but still above -1, Update calls the matching Remove
    /// method, which sets it back to -1.
    /// </summary>
    public float stunDuration = -1f;

    public float slowedDuration = -1f;

    public float burnedDuration = -1f;

    /// <summary>
    /// When false, lethal damage refills hp to maxHp in CheckDie and TakeDamageByLazer instead of
    /// killing the enemy.
    /// </summary>
    public bool canDie = true;

    /// <summary>
    /// Multiplies the FireLoop interval. SetFireRateMult stores the reciprocal of its argument
    /// here, so a rate of 0.5 gives 2 and doubles the time between shots.
    /// </summary>
    public float timeLoopMult = 1f;

    /// <summary>
    /// Together with enemyOld, stops Des from destroying the object. OnEnable also refills hp for
    /// such enemies when it is below maxHp.
    /// </summary>
    public bool dontDestroy;
	public MGProgressBar healthBar;
        public bool isLucky;
        public bool isMiniEnemy;
        

        private bool dropShipTutorial;
        public GameObject parentDes;
        public SpriteRenderer sprBody;
        public SpriteRenderer sprLeft;
        public SpriteRenderer sprRight;
        



	/// <summary>
	/// Set when CheckDie has already forced a bonus drop; Drop() then returns without rolling its
	/// normal drop. Only Awake clears it.
	/// </summary>
	private bool isForceDropBonus;
	private MGBaseModule mMGBaseModule;
    private MGBossController mMGBossController;
    private Tween twnMove;
    /// <summary>
    /// Raw health value. Assignments here bypass OnHpChanged and the health bar refresh, unlike the
    /// health property.
    /// </summary>
    public float hp;
    /// <summary>
    /// Base max health for SetHealthMult. It is captured on the first call while it is still zero
    /// and then kept.
    /// </summary>
    private float oriMaxHP;
    /// <summary>
    /// Stops Start from overwriting a non-world boss's maxHp with its current health once it has
    /// been set.
    /// </summary>
    public bool isMaxHPInitted;
    public float maxHp;
    private UbhSpaceship spaceShip;
    public bool dropBonus;
    public int percentBonus;
    public int dropType;
    public DropBonusEnemy dropBonusEnemy;
    [HideInInspector] public bool checkTake;
    bool checkStayDmg;
    public int pointForDie;
    public bool boss;
    public bool BossWorld;
    public bool ClanWorld = false;
    public bool enemy18;
    public float timeDelayAnim;
    public GameObject hpBoss;
    public float speedBullet;
    public float delayStartFire;
    public bool isFire;
    public bool isFireBomb;
    public bool isLoop;
    public float timeLoop;
    [Header("Shield")]
    public bool isShield;
    public float delayTimeShield;
    public GameObject objShield;
    /// <summary>
    /// Blocks player bullets in OnTriggerEnter2D. The shield cycle sets it, and so does each
    /// fast-attack dive until the enemy is back.
    /// </summary>
    private bool protectByShield;
    public bool enemyOld;
    public int typeEnemy;
    private float randomTimeShot;

    protected Transform mTransform;
    private PlayerController mPlayerController;
    private Animator mAnimatior;
    public EnemyFly eFly;
    private Transform hpTransform;
    private Coroutine checkUpdateHPCoroutine;
    private float delayFastAttack = 1;
    private WaitForSeconds waitFastAttack;
    private WaitForSeconds waitStartFastAttack;
    private WaitForSeconds waitDelayShield;
    private EnemySpecial enemySpecial;
    public BossMove bossMove;
    /// <summary>
    /// Fraction removed from bullet speed in Fire. Awake sets it from the slow-bullet card level: 1
    /// to 4 give 0.1 to 0.25, and any other value leaves it at 0.
    /// </summary>
    float speedSlowPer;

    [Header("Special Attack")]
    public bool isFast;
    /// <summary>
    /// Wait before each fast-attack windup. Awake rolls it once, between 3 and 6 seconds.
    /// </summary>
    float loopFastAttack;
    public Vector3 posReFastAttack;

    public Color red, white;
    /// <summary>
    /// Formation point the enemy flies back to after special attacks. Des reparents it under the
    /// enemy and zeroes its local position.
    /// </summary>
    public Transform posReturn;
    Vector3 posReturnUpdate;
    private float maxRandomFire;
    private float maxFastAttack;
    private float maxTeleAttack;
    private float maxFlyAttack;
    /// <summary>
    /// StartNew indexes both tables with ItemManager.activeTourCP - 1 and multiplies the entry by
    /// the wave index to get percent chances. The PvP table has six entries and the tournament
    /// table five, so activeTourCP must be 1 to 6 or 1 to 5 respectively.
    /// </summary>
    private float[] percentSpecialPVP = { 0.5f, 0.6f, 0.7f, 0.8f, 0.9f, 1f };
    private float[] percentSpecialTour = { 0.2f, 0.25f, 0.3f, 0.35f, 0.4f };
    private int typeAttack, waveIndex;
    /// <summary>
    /// Rolls lie in 0 to 101, and -1 means the value was not rolled this life. Des checks
    /// randomFireSpecial against -1, so an enemy that never rolled fires no death shot outside
    /// special mode.
    /// </summary>
    float randomFireSpecial = -1, randomFastAttack = -1, randomTeleAttack = -1, randomFrozenAttack = -1, randomFlyAttack = -1, randomFireEndless = -1;
    /// <summary>
    /// Percent chance per fast attack that the dive aims at the player instead of dropping straight
    /// down.
    /// </summary>
    float rateTargetPlayer;
    /// <summary>
    /// While true, Update keeps tweening the enemy to posReturn. The attack coroutines clear it
    /// when an attack starts, and their tween callbacks set it again once the enemy is back.
    /// </summary>
    bool isTargetPlayer, isCheckReturn;
    Transform posPlayer;
    Vector3 targetPlayer;
    Quaternion rotToPlayer;

    [Header("Frozen")]
    public GameObject frozenObj;
    public SpriteRenderer frozenSpr;
    public Sprite[] sprFrozen;
    private int randomFrozen;
    public bool checkFrozen;
    public bool checkSuperSlow;

    [Header("Frozen Attack")]
    public bool isFrozenAttack;
    public GameObject fxFrozenAtt;

    [Header("Tele Attack")]
    public bool isTeleAttack;
    WaitForSeconds waitTeleAttack;
    Coroutine waitTeleCouroutine;
    private Transform childrenTrans;
    private Vector3 newPosTele;
    private BoxCollider2D boxCollider;

    public UbhShotCtrl UbhShotCtrl;
    [Header("Bullet Aim Attack")]
    public UbhShotCtrl ubhAimFire;

    [Header("Fly Attack")]
    public UbhShotCtrl flyWeapon;
    public UbhLinearLockOnShot ubhShotFly;
    public bool isFlyAttack;
    public float delayFly;
    public Vector3[] posRandomFly;
    WaitForSeconds waitFlyAttack;
    Coroutine waitFlyAttCouroutine;

    [Header("Elemental Trail")]
    public MGElementalTrail elemTrail;

    [Header("Elemental Dead Bomb"), Tooltip("Explosion effect on dead")]
    public ElementType elemDBombType;

    [Header("Other")]
    public GameObject fxFire;
    public UbhShotCtrl fireSpecial;

    /// <summary>
    /// Percent thresholds for SpawnQuest. Start sets them from ItemManager.dropRateQuest.
    /// </summary>
    private float randomSpawnQuest, dropQuestEnemy, dropQuestBoss, randomSpawnLucky;
    private int randomQuestBoss;
    /// <summary>
    /// Set by AllowMiniShipByBoss after its random wait. The next hit that lands then spawns a mini
    /// bonus and starts a new wait.
    /// </summary>
    private bool isAllowSpawn;
    private int randomMini, maxRandomMiniByBoss, bonusMini;
    Coroutine waitFastAttackCouroutine;
    float distanceToPlayer;

    private WaitForSeconds waitSpawnMini, waitHideLucky;

    /// <summary>
    /// Both arrays are collected in Awake, including inactive children, so SetFireRateMult also
    /// reaches weapons that are switched off at that moment.
    /// </summary>
    public UbhShotCtrl[] allShotCtrls;
    public UbhBaseShot[] allShots;
    private MGEffectAttacher effectAttacher;

    public Enemy()
    {
    }

    /// <summary>
    /// Hook for the health setter. It receives the change and returns the new hp. The base version
    /// returns hp + delta, which equals the assigned value, so overrides decide whether to clamp or
    /// scale it.
    /// </summary>
    protected virtual float OnHpChanged(float delta)
    {
        return hp + delta;
    }

    /// <summary>
    /// Central path for damage and healing. Damage (a negative delta) is dropped while enableDamage
    /// or its boss's canTakeDamage is off, but healing still applies; a boss part's damage is
    /// counted by its boss.
    /// </summary>
    protected virtual void AddHealth(float delta)
    {
        // Looked up on every call. The search starts at this object, so a boss controller on the
        // enemy itself also counts.
        MGBossController bossController = GetComponentInParent<MGBossController>();
        if ((!enableDamage || (bossController != null && !bossController.canTakeDamage)) && delta < 0)
        {
            return;
        }
        // While burning, every delta is multiplied by the burned factor, healing included.
        if(burnedDuration > 0)
        {
            delta *= Player.TEMP_BURNED_DMGTAKEN_ENEMY;
        }
        health += delta;
        // The boss controller receives the damage actually applied, after the burn factor, as a
        // positive amount.
        if (bossController != null && delta < 0)
            bossController.AddDamageTaken(this, -delta);
    }

    /// <summary>
    /// Rescales max health while keeping the current health fraction. Example: maxHp 100, hp 50,
    /// mult 2 gives oriMaxHP 100, a fraction of 0.5, maxHp 200 and hp 100. If hp is above maxHp,
    /// the fraction is taken as 1 and hp ends up full.
    /// </summary>
    public void SetHealthMult(float healthMult)
    {
        if (oriMaxHP == 0)
        {
            // Taking the larger of maxHp and hp keeps the base from starting below current health.
            oriMaxHP = maxHp >= hp ? maxHp : hp;
        }
            
        float currentHpPercent = maxHp >= hp ? hp / maxHp : 1;
        maxHp = oriMaxHP * healthMult;
        hp = currentHpPercent * maxHp;
    }

    /// <summary>
    /// Caches components and weapons, builds the death particles and picks the slow-bullet
    /// fraction. Awake runs before OnEnable, so OnEnable's boss branch can rely on
    /// mMGBossController and mMGBaseModule being set.
    /// </summary>
    protected virtual void Awake()
    {
        if(psPlayOnDesPrefabs.Length > 0 && psPlayOnDes.Length == 0)
        {
            psPlayOnDes = new ParticleSystem[psPlayOnDesPrefabs.Length];
            for (int i = 0; i < psPlayOnDesPrefabs.Length; ++i)
            {
                // Each instance is parented under the enemy at its origin so the particles play
                // where the enemy dies.
                psPlayOnDes[i] = Instantiate(psPlayOnDesPrefabs[i]).GetComponent<ParticleSystem>();
                psPlayOnDes[i].transform.SetParent(transform);
                psPlayOnDes[i].transform.localPosition = Vector3.zero;
            }
        }
        allShotCtrls = GetComponentsInChildren<UbhShotCtrl>(true);
        allShots = GetComponentsInChildren<UbhBaseShot>(true);
        isForceDropBonus = false;
        mTransform = transform;
        // The player controller is read once here and kept for this enemy's whole life.
        mPlayerController = PlayerController.Instance;
        mAnimatior = mTransform.GetComponentInChildren<Animator>();
        if (mAnimatior != null)
        {
            // Transform of the animated child, whose scale Des resets after a teleport attack.
            childrenTrans = mAnimatior.GetComponent<Transform>();
        }
        eFly = GetComponent<EnemyFly>();
        if (boss)
        {
            mMGBaseModule = GetComponent<MGBaseModule>();
            mMGBossController = GetComponent<MGBossController>();
            if (hpBoss != null)
            {
                hpTransform = hpBoss.transform;
            }
            // A world boss without a boss controller takes its current and starting hp from the
            // shared boss-world state here. A world boss with a controller gets them in Start
            // through SetHP_BossWorld.
            if (BossWorld && mMGBossController == null)
            {
                health = GAMESTATE.bossWorld.currHp;
                maxHp = GAMESTATE.bossWorld.startHp;
            }


        }
        // Only regular enemies fetch the collider that the teleport attack toggles; for boss,
        // enemy18 and enemyOld enemies boxCollider stays null.
        if (!boss && !enemy18 && !enemyOld)
        {
            boxCollider = GetComponent<BoxCollider2D>();
        }
        loopFastAttack = UnityEngine.Random.Range(3f, 6f);
        switch (DecodeData.Get(GAMESTATE.CARD_SLOW_BULLET, 0))
        {
            case 1:
                speedSlowPer = 0.1f;
                break;
            case 2:
                speedSlowPer = 0.15f;
                break;
            case 3:
                speedSlowPer = 0.2f;
                break;
            case 4:
                speedSlowPer = 0.25f;
                break;

            default:
                break;
        }
        // Non-mini enemies replace the serialized fly path with five zero points. Mini enemies
        // keep their serialized path, which WaitFlyAttack follows.
        if (!isMiniEnemy)
        {
            posRandomFly = new Vector3[5];
        }

    }
    protected virtual void OnEnable()
	{
        if (boss)
        {
            // Runs only for bosses; OnDisable stops it through this handle.
            checkUpdateHPCoroutine = StartCoroutine(CheckUpdateHP());
            // Bosses with a boss controller, or with no base module at all, roll for drops every
            // 10 seconds starting now. A boss with a base module but no controller gets no
            // periodic roll.
            if (mMGBossController != null)
            {
                InvokeRepeating("CheckDropBonusForBoss", 0, 10f);
            }
            else if (mMGBaseModule == null)
                InvokeRepeating("CheckDropBonusForBoss", 0, 10f);
        }
        if (isLucky)
        {
            // Lucky enemies get health from the player's bullet type; typeBull 2 gives 250 + 200 =
            // 450. Unless killed first, they leave through HideLuckyEnemy after 10 seconds.
            hp = maxHp = 250 + 100 * mPlayerController.typeBull;
            Invoke("HideLuckyEnemy", 10);
        }
        // Clears a red or yellow tint left from a fast-attack windup. sprLeft and sprRight must be
        // assigned whenever sprBody is.
        if(sprBody != null && sprBody.color != white)
        {
            sprBody.color = white;
            sprLeft.color = white;
            sprRight.color = white;
        }
        if (frozenObj != null && frozenObj.activeInHierarchy)
        {
            frozenObj.SetActive(false);
        }
		if(!enemy18 && !boss)
			mTransform.localScale = Vector3.one;
		if(EnemyAttackDesign.instance != null && !enemyOld && !boss && !enemy18 && !isMiniEnemy) {
			EnemyAttackDesign.instance.CheckActiveFly(mTransform, false);
		}
        // Only kept old-style enemies are refilled on re-enable. All other enemies get their
        // health again from SetInfo and StartNew.
        if(dontDestroy && enemyOld && hp < maxHp)
        {
            hp = maxHp;
        }
        // A pooled enemy's later lives are counted here; its first life is counted in Start, which
        // reads bossMove. countedInSpawn keeps each life counted once.
        if (bossMove != null && !isLucky && !countedInSpawn)
        {
            ++SpawnEnemy.count;
            countedInSpawn = true;
        }
        if (!addedToAliveEnemies)
        {
            GameManager.aliveEnemies.Add(this);
            addedToAliveEnemies = true;
        }

        // reset duration time
        stunDuration = 0; 
        // The durations are set to zero, not -1, so the next Update sees a value above -1 and runs
        // RemoveStun and RemoveSlowed. That restores move speed and fire rate left over from a
        // previous life.
        slowedDuration = 0;
	}

	private void OnDisable()
    {
        if (boss)
        {
            CancelInvoke("CheckDropBonusForBoss");
        }
        if (mAnimatior != null)
        {
            // Undoes the StopAnim call from ShowFrozen, so a reused enemy animates again.
            mAnimatior.speed = 1;
        }
        if (checkFrozen)
        {
            checkFrozen = false;
        }
        // Only the stored fast-attack and teleport coroutine handles are stopped here.
        if (waitFastAttackCouroutine != null)
        {
            StopCoroutine(waitFastAttackCouroutine);
        }
        if (waitTeleCouroutine != null)
        {
            StopCoroutine(waitTeleCouroutine);
        }
        if (boss)
        {
            // checkUpdateHPCoroutine is set only for bosses in OnEnable, so this stop is also
            // guarded by boss.
            StopCoroutine(checkUpdateHPCoroutine);
        }
        if(addedToAliveEnemies)
        {
            
            GameManager.aliveEnemies.Remove(this);
            addedToAliveEnemies = false;
        }
    }

    /// <summary>
    /// Runs once per object, after its first OnEnable; pooled re-enables skip it. It applies
    /// tutorial and multiplayer health rules, caches waits and quest chances, and starts the boss
    /// shield and mini-spawn timers.
    /// </summary>
    protected virtual void Start()
    {
        if (boss)
        {
            if (BossWorld && mMGBossController != null)
            {
                mMGBossController.SetHP_BossWorld(GAMESTATE.bossWorld.currHp, GAMESTATE.bossWorld.startHp);
            }
            // The first tutorial boss with an EdgeCollider2D arms the forced ship drop in CheckDie
            // after half a second. The context flag keeps this to a single boss.
            if (GameContext.Instance.isTutorial && !GameContext.Instance.enableDropShipTutorial && GetComponent<EdgeCollider2D>() != null)
            {
                GameContext.Instance.enableDropShipTutorial = true;
                Invoke("EnableDropShipTutorial", 0.5f);
            }
            // In the tutorial, a controller boss ignores damage for 4 seconds, because AddHealth
            // drops damage while canTakeDamage is off, and starts its actions after 10 seconds.
            if (GameContext.Instance.isTutorial)
            {
                if (mMGBossController != null)
                {
                    mMGBossController.canTakeDamage = false;
                }
                Invoke("EnableHitDamageTutorial", 4f);
                Singleton<AnalysticManager>.Instance.SetGameStateProperties(6);


                if (mMGBossController != null)
                {
                    Invoke("StartTutorialShoot", 10f);
                }
            }
        }

        if (GameManager.Instance.multiPlayer || GameManager.Instance.fourPvP)
        {
            if (!GameManager.Instance.pvpTeam)
            {
                // Non-team multiplayer raises health by a room percentage, rounded up; hp 200 at
                // 15 percent adds 30. A boss module gets this through the controller's hp and
                // redistribution. A plain enemy heals by the amount and extends maxHp by the same
                // amount, so it stays full.
                int addedHp = Mathf.CeilToInt(hp * RoomManager.impactHPOnWinPercentage / 100);
                // boss
                if (mMGBaseModule != null)
                {
                    if (mMGBossController != null)
                    {
                        mMGBossController.hp += addedHp;
                        mMGBossController.DistributeHealth();
                    }
                }
                else
                {
                    //enemy
                    AddHealth(addedHp);
                    maxHp += addedHp;
                }
            }
        }

        waitHideLucky = new WaitForSeconds(10);
        waitFlyAttack = new WaitForSeconds(1);

		waitStartFastAttack = new WaitForSeconds(0.4f);
        waitFastAttack = new WaitForSeconds(delayFastAttack);
        // Quest chances in percent. dropRateQuest 10 gives 5 for enemies and 125 for bosses, and
        // since the boss roll never exceeds 101, a boss then always passes.
        dropQuestEnemy = 2 + 0.3f * ItemManager.dropRateQuest;
        dropQuestBoss = 50 + 7.5000005f * ItemManager.dropRateQuest;
        maxRandomMiniByBoss = 40;

        // GetComponent replaces any bossMove assigned in the inspector with this object's own, or
        // with null.
        bossMove = GetComponent<BossMove>();
        if (bossMove != null && !isLucky && !countedInSpawn)
        {
            ++SpawnEnemy.count;
            countedInSpawn = true;
        }
        enemySpecial = gameObject.GetComponent<EnemySpecial>();
        checkTake = false;
        if (boss)
        {
            waitDelayShield = new WaitForSeconds(delayTimeShield);
            if (isShield)
            {
                StartCoroutine(WaitDelayShield());
            }
            spaceShip = GetComponent<UbhSpaceship>();
            // A non-world boss takes its starting health as maxHp once. World bosses already got
            // maxHp in Awake or through their controller.
            if (!BossWorld && !isMaxHPInitted)
            {
                maxHp = health;
                isMaxHPInitted = true;
            }
            
            // Controller bosses spawn mini bonuses on a self-restarting timer. Other bosses set
            // isAllowSpawn after a random wait, so the next hit spawns one.
            if (mMGBossController != null)
            {
                StartCoroutine(WaitSpawnMiniBossThanh());
            }
            else
            {
                // Integer Random.Range excludes the upper bound, so the waits are 1 to 39 seconds.
                randomMini = UnityEngine.Random.Range(1, maxRandomMiniByBoss);
                StartCoroutine(AllowMiniShipByBoss());
            }
        }
        else if (!boss && enemyOld)
        {
            spaceShip = gameObject.GetComponent<UbhSpaceship>();
        }

        // A timeDelayAnim of 0 starts the animation after 0.7 to 2 seconds, -1 disables the
        // delayed start, and any other value is the upper bound of the delay.
        if (timeDelayAnim == 0)
        {
            Invoke("StartAnim", UnityEngine.Random.Range(0.7f, 2f));
        }
        else if (timeDelayAnim != -1)
        {
            Invoke("StartAnim", UnityEngine.Random.Range(0.7f, timeDelayAnim));
        }

        if (isMiniEnemy)
        {
            // Mini enemies must have an ImageChange on their first grandchild; it is set to their
            // typeEnemy.
            mTransform.GetChild(0).GetChild(0).GetComponent<ImageChange>().ChangeAll(typeEnemy);
			if(EnemyAttackDesign.instance != null) {
				EnemyAttackDesign.instance.CheckActiveFly(mTransform, true);
			}
            StartFlyAttack();
        }
    }

    private void EnableHitDamageTutorial()
    {
        if (mMGBossController != null)
        {
            mMGBossController.canTakeDamage = true;
        }
    }
    private void EnableDropShipTutorial()
    {
        dropShipTutorial = true;
    }

    private void StartTutorialShoot()
    {
        mMGBossController.actionsEnabled = true;
    }

    /// <summary>
    /// Flies the boss 12 units up over 4 seconds with an accelerating ease, then destroys it or its
    /// parent. The tween follows the current speed multiplier.
    /// </summary>
    void MoveBossOut()
    {
        Vector3 targetPos = mTransform.position;
        targetPos.y += 12f;
        twnMove = mTransform.DOMove(targetPos, 4f).SetEase(Ease.InQuint).OnComplete(OnCompleteMove);
        twnMove.timeScale = currentSpeedMult;
    }

    void OnCompleteMove()
    {
        InstantDestroy();
    }

    void StartShotTutorial()
    {
        UbhShotCtrl.StartShotRoutine();
    }

    /// <summary>
    /// After each spawn the coroutine starts a new copy of itself with a fresh wait of 1 to 39
    /// seconds. It has no exit condition of its own.
    /// </summary>
    IEnumerator WaitSpawnMiniBossThanh()
    {
        randomMini = UnityEngine.Random.Range(1, maxRandomMiniByBoss);
        yield return new WaitForSeconds(randomMini);
        SpawnMiniByBoss();
        StartCoroutine(WaitSpawnMiniBossThanh());

    }

    /// <summary>
    /// Checking activeInHierarchy avoids calling StartCoroutine on an inactive object, which Unity
    /// refuses.
    /// </summary>
    public void StartTeleAttack()
    {
        if (isTeleAttack && gameObject.activeInHierarchy)
        {
            waitTeleCouroutine = StartCoroutine(WaitAttackTele());
        }
    }

    /// <summary>
    /// One teleport cycle: wait 3 seconds, play the hide animation, turn off the collider and pick
    /// a point with x from -3 to 3 and y from -6 to -2, show a warning there, reappear, then tween
    /// back to posReturn over 1 second. The collider is off for about 3.1 seconds, and bullets pass
    /// through in that time. Each cycle starts the next.
    /// </summary>
    IEnumerator WaitAttackTele()
    {
        yield return new WaitForSeconds(3);
        isCheckReturn = false;
        mAnimatior.SetInteger("state", 2);
        mAnimatior.SetBool("isHide", true);

        yield return new WaitForSeconds(1f);
        SoundManager.instance.PlaySoundFx(GAMESTATE.SOUND_TELEPORT);
        BulletController.SpawnImpact("FxEnemyTele", mTransform.position, Quaternion.identity, ImpactType.BulletImpact);
        boxCollider.enabled = false;
        newPosTele.Set(UnityEngine.Random.Range(-3f, 3f), UnityEngine.Random.Range(-2f, -6f), 0);
        if (isFrozenAttack)
        {
            fxFrozenAtt.SetActive(false);
        }
        yield return new WaitForSeconds(0.6f);
        
        // The enemy is moved while hidden. The later assignment places it at the same point again
        // when it shows.
        mTransform.position = newPosTele;
        yield return new WaitForSeconds(1.5f);
        PoolUtils.Spawn("FxNotiTele", newPosTele, Quaternion.identity);
        yield return new WaitForSeconds(1f);
        boxCollider.enabled = true;
        SoundManager.instance.PlaySoundFx(GAMESTATE.SOUND_TELEPORT);
        BulletController.SpawnImpact("FxEnemyTele", newPosTele, Quaternion.identity, ImpactType.BulletImpact);
        mTransform.position = newPosTele;
        mAnimatior.SetBool("isShow", true);
        if (isFrozenAttack)
        {
            fxFrozenAtt.SetActive(true);
        }
        yield return new WaitForSeconds(0.6f);

        mAnimatior.SetInteger("state", 1);
        mAnimatior.SetBool("isHide", false);
        mAnimatior.SetBool("isShow", false);
        yield return new WaitForSeconds(1f);
        
        // This return tween is not stored in twnMove, so SetMoveSpeedMult does not rescale it.
        mTransform.DOMove(posReturn.position, 1f).SetEase(Ease.Linear).OnComplete(() =>
        {
            isCheckReturn = true;
        });
        StartCoroutine(WaitAttackTele());
    }

    /// <summary>
    /// Picks one of the first three frozen sprites, since integer Range excludes 3, so sprFrozen
    /// needs at least three entries. Animation speed stays 0 until StartAnim or OnDisable resets
    /// it.
    /// </summary>
    public void ShowFrozen()
    {
        randomFrozen = UnityEngine.Random.Range(0, 3);
        frozenSpr.sprite = sprFrozen[randomFrozen];
        frozenObj.SetActive(true);
        StopAnim();
    }

    /// <summary>
    /// Starts one fast-attack cycle. Each cycle calls this again when the enemy is back, so the
    /// loop continues until the enemy is inactive or isFast is cleared.
    /// </summary>
    public void StartFastAttack()
    {
        if (isFast && gameObject.activeInHierarchy)
        {
            StartCoroutine(WaitStartFastAttack());
        }
    }
    IEnumerator WaitStartFastAttack()
    {
        yield return waitStartFastAttack;
        isCheckReturn = false;
        waitFastAttackCouroutine = StartCoroutine(WaitFastAttack());
    }

    /// <summary>
    /// Alternates the shield off and on every delayTimeShield seconds; 2 seconds gives 2 off, 2 on,
    /// and so on. Clearing isShield ends the loop after the current on phase.
    /// </summary>
    IEnumerator WaitDelayShield()
    {
        yield return waitDelayShield;
        objShield.SetActive(true);
        protectByShield = true;
        yield return waitDelayShield;
        objShield.SetActive(false);
       protectByShield = false;
        if (isShield)
		{
			StartCoroutine(WaitDelayShield());
		}
    }

    /// <summary>
    /// Skipped in PvP waves where IsGalagaDisable reports true.
    /// </summary>
    public void StartFlyAttack()
    {
        if (gameObject.activeInHierarchy && !IsGalagaDisable())
        {
            waitFlyAttCouroutine = StartCoroutine(WaitFlyAttack());
        }
    }
    /// <summary>
    /// One fly cycle: wait delayFly, start the fly weapon, follow posRandomFly as a curved path for
    /// timeFly seconds, then return to posReturn in 1.5 seconds and hide the weapon. After timeFly
    /// + timeWaitNextFly it polls every 0.01 seconds until the return is done, then starts the next
    /// cycle. EnemyAttackDesign.instance must exist.
    /// </summary>
    IEnumerator WaitFlyAttack()
    {
        isCheckReturn = false;
        yield return new WaitForSeconds(delayFly);
        flyWeapon.gameObject.SetActive(true);
        flyWeapon.StartShotRoutine();

        // PathMode.Ignore leaves the rotation unchanged, and 10 is the curve resolution of the
        // path.
        twnMove = mTransform.DOPath(posRandomFly, EnemyAttackDesign.instance.timeFly, PathType.CatmullRom, PathMode.Ignore, 10).SetEase(Ease.Linear).OnComplete(() =>
        {
            twnMove = mTransform.DOMove(posReturn.position, 1.5f).SetEase(Ease.Linear).OnComplete(() =>
            {
                isCheckReturn = true;
                flyWeapon.gameObject.SetActive(false);
            });
            // A new tween starts at time scale 1, so each one is given the current speed
            // multiplier.
            twnMove.timeScale = currentSpeedMult;
        });
        twnMove.timeScale = currentSpeedMult;

        yield return new WaitForSeconds(EnemyAttackDesign.instance.timeFly + EnemyAttackDesign.instance.timeWaitNextFly);
        
        while (!isCheckReturn)
        {
            yield return new WaitForSeconds(0.01f);
        }
        StartCoroutine(WaitFlyAttack());
    }

    /// <summary>
    /// Subtracts integer damage through the health setter, so OnHpChanged applies, but
    /// enableDamage, burning and boss damage counting are not applied. A lethal hit clamps health
    /// to 0 before CheckDie. The value returned is read after CheckDie, so it is maxHp for an enemy
    /// that can't die.
    /// </summary>
    public virtual float TakeDame(int _dame)
    {
        health = health - _dame;
        if (health <= 0)
        {
            health = 0;
            CheckDie();

        }
        return health;


    }
    /// <summary>
    /// Health gain from a level, using integer division. Level 25 gives 10 + (2 - 1) * 3 - 5 = 8.
    /// Level 9 gives 10 - 3 - 9 = -2, which is damage. maxHp then follows the new health.
    /// </summary>
    public void UpHp(int lvl)
    {
        int addHp = 10 + (lvl / 10 - 1)*3 - lvl%10;
        AddHealth(addHp);
        maxHp = health;

    }

    /// <summary>
    /// Per-life setup. It resets the special-attack rolls, picks chances by game mode, rolls the
    /// fire, fast and teleport specials, then rebuilds maxHp from the current health with mode
    /// multipliers and fills hp. Health must already hold this life's base value when it runs.
    /// </summary>
    public void StartNew( float timeFlyEnd, int color = 0)
    {
        // Type 12 never fires and is excluded from fast and teleport attacks further down.
        if (typeEnemy == 12)
        {
            isFire = false;
        }

        if (!squid)
        {
            mTransform.GetChild(0).GetChild(0).GetComponent<ImageChange>().ChangeAll(typeEnemy);
            if (timeDelayAnim == 0)
            {
                Invoke("StartAnim", UnityEngine.Random.Range(0.7f, 2f));
            }
            else
            {
                Invoke("StartAnim", UnityEngine.Random.Range(0.7f, timeDelayAnim));
            }
        }
        
        if ((GameManager.Instance.isEvent))
        {
            // In events, a firing enemy is silenced half the time; integer Range(0, 2) gives 0 or
            // 1.
            if (isFire && UnityEngine.Random.Range(0, 2) == 1)
            {
                isFire = false;
            }
        }
        if (isFire)
        {
            StartCoroutine(StartFire(timeFlyEnd));
        }

		// objShield must be assigned. A shield left shown from a previous life is hidden before
		// the cycle restarts.
		if(objShield.activeInHierarchy) {
			objShield.SetActive(false);
			protectByShield = false;
		}
        waitDelayShield = new WaitForSeconds(delayTimeShield);
        if (isShield)
        {
            StartCoroutine(WaitDelayShield());
        }



        checkStayDmg = false;
        maxRandomFire = 0;
        maxFastAttack = 0;
        maxTeleAttack = 0;
        maxFlyAttack = 0;

        randomFireSpecial = -1;
        randomFastAttack = -1;
        randomTeleAttack = -1;
        randomFrozenAttack = -1;

        isFast = false;
        isTeleAttack = false;
        isCheckReturn = false;

        waveIndex = LevelManager.Instance.GetWave();

        if (GameManager.Instance.isCampaign)
        {

            // Campaign level scenes 121 to 128, 129 to 132 and above 132 give teleport and fire
            // chances of 10, 11 and 12 percent.
            if (GameManager.levelScene > 120 && GameManager.levelScene <= 128)
            {
                maxTeleAttack = 10;
                maxRandomFire = 10;
            }
            else if (GameManager.levelScene > 128 && GameManager.levelScene <= 132)
            {
                maxTeleAttack = 11;
                maxRandomFire = 11;
            }
            else if (GameManager.levelScene > 132)
            {
                maxTeleAttack = 12;
                maxRandomFire = 12;
            }
            // Difficulty 1 and 2 add 5 to the fire chance. On difficulty 2, half the enemies
            // (typeAttack 0) also get a 14 percent fast-attack chance and a 20 percent targeting
            // rate.
            if (GameManager.difficultLevelCampaign == 1)
            {
                maxRandomFire += 5;
            }
            else if (GameManager.difficultLevelCampaign == 2)
            {
                maxRandomFire += 5;
                typeAttack = UnityEngine.Random.Range(0, 2);
                if (typeAttack == 0)
                {
                    maxFastAttack = 14;
                    rateTargetPlayer = 20;
                }
            }
        }
        else if (GameManager.Instance.fourPvP || GameManager.Instance.multiPlayer)
        {
            // Example: activeTourCP 3 and wave 20 give 0.7 * 20 = 14 percent each for fast attack,
            // targeting and fire.
            maxFastAttack = percentSpecialPVP[(int)ItemManager.activeTourCP - 1] * waveIndex;
            rateTargetPlayer = maxFastAttack;
            maxRandomFire = percentSpecialPVP[(int)ItemManager.activeTourCP - 1] * waveIndex;
        }
        else if (GameManager.Instance.isTournament)
        {
            // Tournament fire chance: activeTourCP 5 and wave 100 give 40, which is capped to 30.
            maxRandomFire = percentSpecialTour[(int)ItemManager.activeTourCP - 1] * waveIndex;
            if (maxRandomFire > 30)
            {
                maxRandomFire = 30;
            }
        }
        else if (GameManager.Instance.endless)
        {
            // Endless mode adds 0.2 per wave, capped at 20; wave 60 gives 12 and wave 150 gives
            // 20.
            maxFastAttack = 0.2f * LevelManager.Instance.GetWave();
            if (maxFastAttack > 20)
            {
                maxFastAttack = 20;
            }
            rateTargetPlayer = maxFastAttack;
            maxRandomFire = 0.2f * LevelManager.Instance.GetWave();
            if (maxRandomFire > 20)
            {
                maxRandomFire = 20;
            }
        }
        // special design
        if (ItemManager.isSpecialMode && ItemManager.isSpecialDrone)
        {
            if (ItemManager.droneSpecialMode != 0)
            {
                // Special-drone override: levelDroneSpecial 3 with mode 2 gives 10 + 2 * 2 = 14
                // for both fast and teleport. Only the fast chance is capped at 20.
                maxFastAttack = 10 + (ItemManager.levelDroneSpecial - 1) * ItemManager.droneSpecialMode;
                maxTeleAttack = 10 + (ItemManager.levelDroneSpecial - 1) * ItemManager.droneSpecialMode;
                if (maxFastAttack >= 20)
                {
                    maxFastAttack = 20;
                }
            }
            rateTargetPlayer = maxFastAttack;
        }
        
        
        // The fire special is rolled here only outside special mode; in special mode Des rolls its
        // own chance. fxFire marks a successful roll, and Des checks the same stored value.
        if (!ItemManager.isSpecialMode && maxRandomFire != 0)
        {
            randomFireSpecial = UnityEngine.Random.Range(0f, 101f);
            if (randomFireSpecial <= maxRandomFire && randomFireSpecial != -1)
            {
                fxFire.SetActive(true);
            }
        }
        if (maxFastAttack != 0 && typeEnemy != 12)
        {
            // Each roll is a float from 0 to 101 compared with a percent, so a chance of 10 hits
            // about 10 times in 101.
            randomFastAttack = UnityEngine.Random.Range(0f, 101f);
            if (randomFastAttack <= maxFastAttack)
            {
                isFast = true;
            }
        }
        if (maxTeleAttack != 0 && typeEnemy != 12 && !isFast)
        {
            // Teleport is rolled only when the fast roll failed, so StartNew never enables both.
            randomTeleAttack = UnityEngine.Random.Range(0f, 101f);
            if (randomTeleAttack <= maxTeleAttack)
            {
                isTeleAttack = true;
            }
        }

        // Example chain: health 100 at level scene 125, difficulty 2, no other modifiers. It
        // becomes 100 * 1.5 = 150, then 150 + 0.5 * 2 * 150 = 300, and hp starts at 300.
        maxHp = health;
        if (GameManager.levelScene > 120 && GameManager.levelScene <= 128 && !enemyOld)
        {
            maxHp *= 1.5f;
        }
        maxHp = maxHp + 0.5f * GameManager.difficultLevelCampaign * maxHp;

        // Frozen-attack enemies get 1.5 times health and show their frost effect; fxFrozenAtt must
        // be assigned.
        if (isFrozenAttack)
        {
            maxHp *= 1.5f;
            fxFrozenAtt.SetActive(true);
        }

        if (ItemManager.isSpecialSkin)
        {
            maxHp += maxHp * 0.15f;
        }
        if (ItemManager.isSpecialDrone)
        {
            if (ItemManager.levelDroneSpecial == 1)
            {
                // Level 1 with mode 1 adds 1.8 times the health, so 100 becomes 280.
                maxHp += maxHp * (1.3f + 0.5f * ItemManager.droneSpecialMode);
            }
            else if (ItemManager.levelDroneSpecial >= 2 && ItemManager.levelDroneSpecial <= 3)
            {
                maxHp += maxHp * (1.8f + 0.5f * ItemManager.droneSpecialMode);
            }
            else if (ItemManager.levelDroneSpecial >= 4 && ItemManager.levelDroneSpecial <= 5)
            {
                maxHp += maxHp * (2f + 0.5f * ItemManager.droneSpecialMode);
            }
            else
            {
                maxHp += maxHp * (2.5f + 0.5f * ItemManager.droneSpecialMode);
            }
        }

        // Events double health and, past level scene 10, cut this enemy's bullet speed to 70
        // percent.
        if (GameManager.Instance.isEvent)
        {
            maxHp *= 2;
            if (GameManager.levelScene > 10)
            {
                speedBullet *= 0.7f;
            }
        }

        // hp is written directly, so the health bar is not refreshed here.
        hp = maxHp;
    }
    /// <summary>
    /// Integer roll from 0 to 100 inclusive: rateTargetPlayer 20 hits on 21 of 101 outcomes. The
    /// result is stored in isTargetPlayer because WaitFastAttack reads it again after its wait.
    /// </summary>
    bool CheckFastAttackPlayer()
    {
        int random = Random.Range(0, 101);
        if (random <= rateTargetPlayer)
            isTargetPlayer = true;
        else
            isTargetPlayer = false;
        return isTargetPlayer;
    }
    /// <summary>
    /// Windup: grow to 1.2 and tint red for an aimed dive or yellow for a straight one over 1
    /// second, wait delayFastAttack, then restore tint and scale, raise the shield and dive. On
    /// return the shield drops and the next cycle starts, unless posReturn lies beyond x ±4, in
    /// which case the enemy is despawned.
    /// </summary>
    IEnumerator WaitFastAttack()
    {
        yield return new WaitForSeconds(loopFastAttack);
        mTransform.DOScale(1.2f, 1f);
        if (CheckFastAttackPlayer())
        {
            sprBody.DOColor(red, 1f);
            sprLeft.DOColor(red, 1f);
            sprRight.DOColor(red, 1f);
        }
        else
        {
            sprBody.DOColor(Color.yellow, 1f);
            sprLeft.DOColor(Color.yellow, 1f);
            sprRight.DOColor(Color.yellow, 1f);
        }

        yield return waitFastAttack;
        sprBody.DOColor(white, 0.2f);
        sprLeft.DOColor(white, 0.2f);
        sprRight.DOColor(white, 0.2f);
        mTransform.DOScale(1f, 0.2f);
        objShield.SetActive(true);
        protectByShield = true;
        if (isTargetPlayer)
        {
            posPlayer = mPlayerController.transform;
            // The aim point lies past the player at (4p - e) / 3. With the enemy at x 0 and the
            // player at x 3, it is 4, a third of the distance beyond the player.
            targetPlayer.Set((posPlayer.position.x * 4 - mTransform.position.x) / 3, (posPlayer.position.y * 4 - mTransform.position.y) / 3, 0);
            // Only the z and w parts of the rotation are kept, so it stays a turn in the screen
            // plane.
            rotToPlayer = Quaternion.LookRotation(mTransform.position - posPlayer.localPosition, Vector3.back);
            rotToPlayer.x = rotToPlayer.y = 0;

            mTransform.DORotateQuaternion(rotToPlayer, 0.5f).OnComplete(() =>
            {
                twnMove = mTransform.DOMove(targetPlayer, 1.5f).SetEase(Ease.Linear).OnComplete(() =>
                {
                    // After the dive, the enemy jumps to posReFastAttack in local space and flies
                    // back to its slot from there.
                    mTransform.localPosition = posReFastAttack;
                    mTransform.localEulerAngles = Vector3.zero;
                    twnMove = mTransform.DOMove(posReturn.position, 1.5f).SetEase(Ease.Linear).OnComplete(() =>
                    {
                        isCheckReturn = true;
                        protectByShield = false;
                        objShield.SetActive(false);
                        if (posReturn.position.x < -4f || posReturn.position.x > 4f)
                        {
                            Des();
                        }
                        else
                        {
                            StartFastAttack();
                        }
                    });
                    twnMove.timeScale = currentSpeedMult;
                });
                twnMove.timeScale = currentSpeedMult;
            });
        }
        else
        {
            // An untargeted dive drops to world y -8 in 1 second with an accelerating ease.
            twnMove = mTransform.DOMoveY(-8, 1f).SetEase(Ease.InQuad).OnComplete(() =>
            {
                mTransform.localPosition = posReFastAttack;
                twnMove = mTransform.DOMove(posReturn.position, 1.5f).SetEase(Ease.Linear).OnComplete(() =>
                {
                    isCheckReturn = true;
                    protectByShield = false;
                    objShield.SetActive(false);
                    if (posReturn.position.x < -4f || posReturn.position.x > 4f)
                    {
                        Des();
                    }
                    else
                    {
                        StartFastAttack();
                    }
                });
                twnMove.timeScale = currentSpeedMult;
            });
            twnMove.timeScale = currentSpeedMult;
        }
    }

    public void FireAimAttack()
    {
        if (gameObject.activeInHierarchy)
        {
            ubhAimFire.StartShotRoutine();
        }
    }
    /// <summary>
    /// Each frame: pull a returning enemy toward posReturn, despawn fly attackers whose return
    /// point is gone, possibly convert the enemy through an active frost or shield trap, and count
    /// down the status durations.
    /// </summary>
    protected virtual void Update()
    {
        if (isCheckReturn && posReturn != null)
        {
            // Local x is compared with the return point's world x. While they differ, a new
            // 0.2-second tween is started every frame.
            if (mTransform.localPosition.x != posReturn.position.x)
            {
                twnMove = mTransform.DOMove(posReturn.position, 0.2f).SetEase(Ease.Linear);
                twnMove.timeScale = currentSpeedMult;
            }
        }
        if (isFlyAttack && posReturn == null)
        {
            Des();
        }

        // enemy frozen trap
        if (TrapManager.instance != null && !boss && !isFrozenAttack && TrapManager.instance.isFrozen && TrapManager.instance.countEnemyFrozen < 3)
        {
            // Each frame an eligible enemy has a 20 percent chance, so conversions happen within a
            // few frames until the trap's count reaches 3.
            int rand = UnityEngine.Random.Range(0, 100);
            if (rand < 20)
            {
                // Conversion doubles maxHp and refills hp. isFrozenAttack then keeps this enemy
                // from converting again.
                maxHp *= 2;
                fxFrozenAtt.SetActive(true);
                hp = maxHp;
                MGDebug.Log(DevId.Hiep, "Enemy Be Frozen");
                isFrozenAttack = true;
                TrapManager.instance.countEnemyFrozen += 1;
            }
        }

        // enemy shield trap
        if (TrapManager.instance != null && !boss && !isShield && TrapManager.instance.isShield && TrapManager.instance.countEnemyShield < 5)
        {
            // Shield trap: the same 20 percent roll per frame, capped at 5 enemies, with a shield
            // cycle of 3 seconds.
            int rand = UnityEngine.Random.Range(0, 100);
            if (rand < 20)
            {
                MGDebug.Log(DevId.Hiep, "Enemy Be Shield");
                isShield = true;
                waitDelayShield = new WaitForSeconds(3);
                if (isShield)
                {
                    StartCoroutine(WaitDelayShield());
                }
                TrapManager.instance.countEnemyShield += 1;
            }
        }

        // The remover sets the value to -1, so it runs only on the first frame after the countdown
        // ends.
        if(stunDuration > 0)
        {
            stunDuration -= Time.deltaTime;
        }
        else if(stunDuration > -1)
        {
            RemoveStun();
        }
        if (slowedDuration > 0)
        {
            slowedDuration -= Time.deltaTime;
        }
        else if (slowedDuration > -1)
        {
            RemoveSlowed();
        }
        if (burnedDuration > 0)
        {
            burnedDuration -= Time.deltaTime;
        }
        else if (burnedDuration > -1)
        {
            RemoveBurned();
        }
    }

    /// <summary>
    /// Waits delayStartFire plus the given delay, then fires once or starts the repeating fire
    /// loop.
    /// </summary>
    IEnumerator StartFire(float delaytime) {

        yield return new WaitForSeconds(delayStartFire+delaytime);
		if(isLoop) {
			FireLoop();
		} else {
			Fire();
		}
    }

	public void ActiveFire() {
		StartCoroutine(StartFire(0));
        
    }

    /// <summary>
    /// Per-life configuration. Health is set through the property, so OnHpChanged runs. The method
    /// also stores drop, score, fire, shield and frozen settings, and always enables dropBonus.
    /// </summary>
    public void SetInfo(int hp, int percentDrop, int dropType, int point, float delayFireStart, float speedBullet, bool isFire, bool isFireBomb, bool isLoop, float timeLoop, bool isShield, float timeDelayShield, bool isFrozenAttack, int typeEnemy = 0, float randomTimeShot = 0, DropBonusEnemy dropBonusEnemy = DropBonusEnemy.normal)
    {
        health = hp;
        dropBonus = true;
        percentBonus = percentDrop;
        this.dropType = dropType;
        pointForDie = point;
        
        this.speedBullet = speedBullet;
        
        this.isFire = isFire;
        this.isFireBomb = isFireBomb;
        this.isLoop = isLoop;
        this.timeLoop = timeLoop;

        this.isShield = isShield;
        this.delayTimeShield = timeDelayShield;

        this.isFrozenAttack = isFrozenAttack;

        this.delayStartFire = delayFireStart;

        this.typeEnemy = typeEnemy;

        this.dropBonusEnemy = dropBonusEnemy;

        checkTake = false;

        // The stored jitter is rolled in ±randomTimeShot and added to every fire interval. A range
        // of 0 clears the jitter of an earlier life.
        this.randomTimeShot = 0;
        if(randomTimeShot != 0)
        {
            this.randomTimeShot = UnityEngine.Random.Range(-randomTimeShot, randomTimeShot);
		}
		// The check uses the range, not the rolled jitter. timeLoop 1 with a range of 0.5 gives
		// 1.5, which is below 2, so timeLoop becomes 1.5 and the interval is 1.5 plus a jitter
		// within ±0.5.
		if(timeLoop + randomTimeShot < 2 && randomTimeShot != 0) {
			this.timeLoop = 2 - randomTimeShot;
		}
    }

    /// <summary>
    /// Speed is the base plus (2 × difficulty + 1) / 10 of it, minus the slow-card fraction. Speed
    /// 5, difficulty 1 and slow 0.1 give 5 + 1.5 - 0.5 = 6. Bomb base speed is first capped at 6,
    /// and the cap is stored back into speedBullet.
    /// </summary>
    void Fire() {
        if (isFire && !squid)
        {
            if (isFireBomb)
            {
                Ebomb e = PoolUtils.Spawn<Ebomb>("BombEnemy", mTransform.position, Quaternion.identity);
                if (speedBullet > 6)
                {
                    speedBullet = 6;
                }
                e.speed = speedBullet + (GameManager.difficultLevelCampaign * 2 + 1) / 10.0f * speedBullet - speedBullet * speedSlowPer;
                e.SetNew();
            }
            else
            {
                EBull e = PoolUtils.Spawn<EBull>("BullEnemy", mTransform.position, Quaternion.identity);
                e.speed = speedBullet + (GameManager.difficultLevelCampaign * 2 + 1) / 10.0f * speedBullet - speedBullet * speedSlowPer;
            }
        }
    }
    void FireLoop() {
        if (isFire) {
            // The interval is (timeLoop + jitter) × timeLoopMult, with a floor of 0.1 seconds. It
            // is fixed when the repeat starts, so a later fire-rate change applies only when
            // FireLoop runs again.
            float interval = (timeLoop + randomTimeShot) * timeLoopMult;
            if(interval <= 0.1f)
            {
                interval = 0.1f;
            }
            InvokeRepeating("Fire", 0, interval);
        }
    }
	public void StartAnim() {
		if(mAnimatior != null) {
			mAnimatior.SetInteger("state", 1);
			mAnimatior.speed = 1;
		}
	}

    private void StopAnim()
    {
        if (mAnimatior != null) { mAnimatior.speed = 0; }
    }

    /// <summary>
    /// Runs every frame while a boss is enabled. It clamps negative health to 0, logs an error when
    /// health exceeds maxHp, and scales the hpBoss bar in x by health / maxHp.
    /// </summary>
    public IEnumerator CheckUpdateHP()
    {
        while(true)
        {
            yield return null;
            if(health < 0)
            {
                health = 0;
            }
            if(health > maxHp)
            {
                Debug.LogError("Can kiem tra lai health bi sai: "+health);
            }
			if(hpTransform != null) {
				hpTransform.localScale = new Vector3(health / maxHp, 1, 1);
			}
        }
    }

    /// <summary>
    /// Continuous-damage path. It is ignored while the shield object is shown, while the enemy is
    /// inactive, or when it is already dead and can die. For bosses a nonzero percent replaces dmg;
    /// 2 percent of maxHp 5000 is 100. Burning with a fire shield multiplies the damage.
    /// </summary>
    public void TakeDamageByLazer(float dmg, float dmgPercentatePerBoss = 0)
    {
        if(objShield != null && objShield.activeInHierarchy)
        {
            return;
        }
        if(!gameObject.activeSelf || (health <= 0 && canDie) )
        {
            return;
        }
		if(eFly != null) {
			eFly.TakeDmg();
		}
        float dmgPer = (maxHp * dmgPercentatePerBoss / 100);
        if (boss && dmgPer != 0)
        {
            dmg = dmgPer;
        }

        if (Player.Instance.tempState == TemperatureState.burned && Player.Instance.isElementalShieldOn && PlayerController.Instance.shieldType == ShieldType.Fire)
        {
            dmg *= Player.TEMP_BURNED_DMGMULT;
        }
        else if (Player.Instance.tempState == TemperatureState.chilled && Player.Instance.isElementalShieldOn && PlayerController.Instance.shieldType == ShieldType.Ice)
        {
            dmg *= 1f;
        }
        // The debuff is applied before the damage, so a newly burned enemy already gets the burn
        // factor in AddHealth.
        ApplyDebuffs(0f, Player.Instance.tempState);
        AddHealth(- dmg);
        if (BossWorld)
        {

            ItemManager.totalDameInTurn = dmg + ItemManager.totalDameInTurn;
        }
        // checkTake limits the hit bounce to one at a time; it stays set until the jump tween's
        // EndTake clears it.
        if (!checkTake)
        {
            TakeDmg();

        }


        // A pending boss mini spawn fires on this hit, and the timer restarts with a new wait of 1
        // to 39 seconds.
        if (isAllowSpawn)
        {
            SpawnMiniByBoss();
            randomMini = UnityEngine.Random.Range(1, maxRandomMiniByBoss);
            StartCoroutine(AllowMiniShipByBoss());
            isAllowSpawn = false;
        }
        // This death handling mirrors CheckDie, but without the tutorial, quest and death-count
        // logic. An enemy that can't die is refilled instead.
        if (health <= 0 && !canDie)
        {
            // Handles death like CheckDie but without the tutorial, quest and death-count steps;
            // an enemy that can't die is refilled instead.
            hp = maxHp;
        }
        else if (health <= 0)
        {
            if (isLucky)
            {
                SpawnLucky();
            } else {
                SpawnMiniship();
            }
            if (GameManager.Instance.endless || GameManager.Instance.isEvent || GameManager.Instance.isTournament)
            {
                if (UIGameplay.instance.scoreController != null)
                {
                    UIGameplay.instance.scoreController.AddPoint(pointForDie);
                }

            }
            
            if (!boss && !enemyOld)
            {
                if (useDefaultExplosion)
                {
                    if (ItemManager.isSpecialMode)
                    {
                        PoolUtils.Spawn("ExplosionSpecial", mTransform.position, Quaternion.identity);
                    }
                    else
                    {
                        BulletController.SpawnImpact("Explosion", mTransform.position, Quaternion.identity, ImpactType.DeadExplosion);
                    }
                }
            }
            else if (boss || enemyOld)
            {
                SpaceshipExplode();
            }
            
            if (boss && GameObject.Find("BossKill") != null)
            {
                Singleton<SoundManager>.Instance.PlaySoundFx(GAMESTATE.SOUND_ENEMY_DIE);
            }
            else
            {
                Singleton<SoundManager>.Instance.PlaySoundFx(GAMESTATE.SOUND_ENEMY_DIE);
            }
            
            //Drop
            if(ItemManager.powerUp)
            {
                if (!GameManager.Instance.multiPlayer && !GameManager.Instance.fourPvP && !GameManager.Instance.isEvent && !GameManager.Instance.bossCampaign && !ItemManager.isSpecialDrone)
                {
                    // The power-up and super-power flags act once: they drop their item in the
                    // allowed modes and are cleared in every case.
                    Drop(10);
                    ItemManager.powerUp = false;
                    AchivermentManager.coutBoosterUse++;
                    Singleton<AchivermentManager>.Instance.UpdateData();
                    DailyQuestManager.UpdateData(1, TypeDailyQuest.OTHER, 28);
                }
                else
                {
                    ItemManager.powerUp = false;
                }
            }
            else if (ItemManager.superPower)
            {
                if (!GameManager.Instance.multiPlayer && !GameManager.Instance.fourPvP && !ItemManager.isSpecialDrone && !GameManager.Instance.isEvent)
                {
                    Drop(11);
                    ItemManager.superPower = false;
                    AchivermentManager.coutBoosterUse++;
                    Singleton<AchivermentManager>.Instance.UpdateData();
                    DailyQuestManager.UpdateData(1, TypeDailyQuest.OTHER, 28);
                }
                else
                {
                    ItemManager.superPower = false;
                }
            }
            else if (dropBonus)
            {
                Drop();
            }

            if (boss)
            {
                BossDes();
            }
            else
            {
                Des();
            }
        }
    }

    /// <summary>
    /// Overlap damage from bullDrone8-tagged objects applies at most once every 0.5 seconds,
    /// through checkStayDmg and WaitReStayDmg.
    /// </summary>
    void OnTriggerStay2D(Collider2D c)
    {
        if (c.CompareTag("bullDrone8"))
        {
            if (GameManager.state == GameManager.State.Playing && health > 0)
            {
                if (!checkTake)
                {
                    TakeDmg();
                }
                if (!checkStayDmg)
                {
                    BulletController.SpawnImpact("EffHitBull7", mTransform.position, Quaternion.identity, ImpactType.BulletImpact);
                    StartCoroutine(WaitReStayDmg());
                    AddHealth(-c.gameObject.GetComponent<BulletDrone8>().damage);
                    CheckDie();
                    checkStayDmg = true;
                }
                
            }
        }
    }

    IEnumerator WaitReStayDmg()
    {
        yield return new WaitForSeconds(0.5f);
        checkStayDmg = false;
    }
    /// <summary>
    /// Player bullets hit only in the Playing state, only while the enemy is alive or can't die,
    /// and only when not shielded. The check here uses protectByShield, not the shield object.
    /// </summary>
    void OnTriggerEnter2D(Collider2D c)
    {
        if (c.CompareTag("bull"))
        {
            if (GameManager.state == GameManager.State.Playing )
            {
                if (health > 0 || !canDie)
                {
                    if (!protectByShield)
                    {
                        DoCollideWithBullet(c);
                    }
                }
            }
        }


        // A ship-10 protect ball is used up on contact. Enemies with BossMove take its damage;
        // others are despawned outright.
        if (c.CompareTag("protect10"))
        {
            if (useDefaultExplosion)
            {
                BulletController.SpawnImpact("Explosion", mTransform.position, Quaternion.identity, ImpactType.DeadExplosion);
            }

            c.gameObject.SetActive(false);
            Player.Instance.ship10Controller.countBall -= 1;
            Player.Instance.ship10Controller.CheckBallState();
            if (bossMove != null)
            {
                var ball = c.gameObject.GetComponent<BallProtectShip10>();
                AddHealth(-ball.dmg);
                if (!checkTake)
                {
                    TakeDmg();

                }
                CheckDie();
            }
            else
            {
                Des();
            }
        }
        // Enemies without BossMove are despawned outright; CheckDie is skipped, so nothing is
        // dropped or scored.
        if (c.CompareTag("destroyall") && bossMove == null) 
        {
            if (useDefaultExplosion)
            {
                if (ItemManager.isSpecialMode)
                {
                    PoolUtils.Spawn("ExplosionSpecial", mTransform.position, Quaternion.identity);
                }
                else
                {
                    BulletController.SpawnImpact("Explosion", mTransform.position, Quaternion.identity, ImpactType.DeadExplosion);
                }

            }

            Des();
        }
        // Takes 60 percent of current health with a special drone, otherwise 30 percent, so health
        // 50 loses 15. At 10 or less health is set to 0 directly, so that case applies even while
        // damage is disabled.
        if (c.CompareTag("enemydestroyall") && bossMove == null && !GameManager.Instance.isBossWorld && !GameManager.Instance.isClanBoss)
        {
            if (ItemManager.isSpecialDrone)
            {
                    AddHealth(-health * 0.6f);
            }
            else
            {
                if (health <= 10)
                {
                    health = 0;
                }
                else
                {
                    AddHealth(-health * 0.3f);
                }

            }
            CheckDie();
		}
    }

    /// <summary>
    /// Damage depends on the player's bullet type. Type 8 uses per-enemy flat damage, plain dmg, or
    /// a percent of maxHp adjusted by CalculateCardDamage. Other types use dmg. Boss-world damage
    /// is added to the turn total. Hit effects, CheckDie, the boss mini spawn, bullet consumption
    /// and debuffs then follow, in that order.
    /// </summary>
    protected virtual void DoCollideWithBullet(Collider2D c)
    {
        BulletController bullet = c.gameObject.GetComponent<BulletController>();
        if (PlayerController.Instance.typeBull == 8)
        {
            if (bullet.dmgPercentagePerEnemy == 0 && bullet.dmgPercentagePerBoss == 0)
            {
                // Bosses always fall through to plain dmg, even when dmgPerEnemy is set.
                if (!boss && bullet.dmgPerEnemy != 0)
                {
                    AddHealth(-bullet.dmgPerEnemy);
                }
                else
                {
                    AddHealth(-bullet.dmg);
                    if (BossWorld)
                    {

                        ItemManager.totalDameInTurn = bullet.dmg + ItemManager.totalDameInTurn;
                    }
                }
            }
            else
            {
                float dmgTake = 0;
                if (boss)
                {
                   
                    // Example: 5 percent of maxHp 2000 is 100 before card adjustments.
                    dmgTake = bullet.dmgPercentagePerBoss * maxHp / 100;
                }
                else
                {
                    dmgTake = bullet.dmgPercentagePerEnemy * maxHp / 100;
                    
                }

                BulletController.CalculateCardDamage(ref dmgTake);

                AddHealth(-dmgTake);
                if (BossWorld)
                {
                   
                    ItemManager.totalDameInTurn = dmgTake + ItemManager.totalDameInTurn;
                }
            }
        }

        else if (PlayerController.Instance.typeBull == 9)
        {
            if (!boss)
            {
                AddHealth(-bullet.dmg);
            }
            else
            {
                AddHealth(-bullet.dmg);

                if (BossWorld)
                {

                    ItemManager.totalDameInTurn = bullet.dmg + ItemManager.totalDameInTurn;
                }
            }
        }

        else
        {
            AddHealth(-bullet.dmg);

            if (BossWorld)
            {

                ItemManager.totalDameInTurn = bullet.dmg + ItemManager.totalDameInTurn;
            }
        }


        // Hit sparks appear only on boss, enemy18 and enemyOld enemies; regular enemies get their
        // feedback from TakeDmg.
        if (boss || enemy18 || enemyOld)
        {

            if (PlayerController.Instance.typeBull == 8)
            {
                BulletController.SpawnImpact("EffHitBull8", (c.gameObject.transform.position + Vector3.up / 3), Quaternion.identity, ImpactType.BulletImpact);
            }
            else if (PlayerController.Instance.typeBull == 6 && ItemManager.indexSkinSpaceship7 == 2)
            {
                BulletController.SpawnImpact("EffHitBull8", (c.gameObject.transform.position + Vector3.up / 3), Quaternion.identity, ImpactType.BulletImpact);

            }
            else
            {
                BulletController.SpawnImpact("EffBossHit", (c.gameObject.transform.position + Vector3.up / 3), Quaternion.identity, ImpactType.BulletImpact);
            }
        }
        if (!checkTake)
        {
            TakeDmg();

        }
        CheckDie();

        if (isAllowSpawn)
        {
            SpawnMiniByBoss();
            randomMini = UnityEngine.Random.Range(1, maxRandomMiniByBoss);
            StartCoroutine(AllowMiniShipByBoss());
            isAllowSpawn = false;
        }
        // Type 31 and skill-10 bullets pass through, and others are destroyed. For regular
        // enemies, invisible bullets lose damage instead, and type 101 loses damage, plays its own
        // impact and returns early, skipping the debuffs.
        if (boss)
        {
            if (bullet.GetTypeBullet() != 31 && !bullet.isSkill10)
            {
                bullet.Destroy();
            }
        }
        else
        {

            if (bullet.InvisibleBullet)
            {
                bullet.DecreaseDamageAfterHitEnemy(30);
            }
            else
            {
                if (bullet.GetTypeBullet() == 101)
                {
                    bullet.ReduceDmgMini7();
                    BulletController.SpawnImpact("EffHitBull8Skin1", (mTransform.position), Quaternion.identity, ImpactType.BulletImpact);
                    return;
                }
                if (bullet.GetTypeBullet() != 31 && !bullet.isSkill10)
                {
                    bullet.Destroy();
                }
                else if (boss && bullet.GetTypeBullet() != 31 && !bullet.isSkill10)
                {
                    bullet.Destroy();
                }
            }
        }


        // Debuffs come after CheckDie, and ApplyDebuffs does nothing once hp is 0.
        ApplyDebuffs(bullet.stunDuration, bullet.tempState);


    }

    /// <summary>
    /// A stun applies to any living enemy; chill and burn apply only to non-bosses. The burn
    /// strength passed on is the ship value for the player's bullet type times (its stored power-up
    /// level + 1).
    /// </summary>
    public void ApplyDebuffs(float stunDuration = 0, TemperatureState tempState = TemperatureState.normal)
    {
        if(hp > 0)
        {
            if(stunDuration > 0)
            {
                ApplyStun(stunDuration);
            }
            if(!boss)
            {
                if (tempState == TemperatureState.chilled)
                {
                    ApplySlowed(Player.TEMP_CHILLED_DUR_ENEMY, Player.TEMP_CHILLED_SPDMULT_ENEMY);
                }
                if (tempState == TemperatureState.burned)
                {
                    ApplyBurned(Player.TEMP_BURNED_DUR_ENEMY, PlayerController.Instance.valueShip[PlayerController.Instance.typeBull] * (DecodeData.Get(GAMESTATE.POWER_UP_SHIP + PlayerController.Instance.typeBull, 0) + 1));
                }
            }
        }
    }

    /// <summary>
    /// Keeps the longer of the current and new stun; an equal duration does not restart it.
    /// </summary>
    public virtual void ApplyStun(float duration)
    {
        if (duration <= stunDuration)
        {
            return;
        }
        stunDuration = duration;
    }

    /// <summary>
    /// A slow applies only when it lasts longer than the current one, the enemy isn't frozen, and
    /// the new multiplier is not above the current one: 0.5 after 0.7 applies, 0.8 after 0.5 is
    /// ignored. Fire rate becomes 0.75 of the move multiplier, so 0.5 gives 0.375 and shot delays
    /// of about 2.67 times.
    /// </summary>
    public virtual void ApplySlowed(float duration, float spdMult)
    {
        if (duration <= slowedDuration || checkFrozen || spdMult > currentSpeedMult)
        {
            return;
        }
        slowedDuration = duration;
        SetMoveSpeedMult(spdMult);
        SetFireRateMult(spdMult*0.75f);
        AttachEffect("EnemyChilledEffect", duration);
    }

    /// <summary>
    /// Keeps the longer burn. While burnedDuration is positive, AddHealth scales every change by
    /// the burned factor.
    /// </summary>
    public virtual void ApplyBurned(float duration, float dot)
    {
        if (duration <= burnedDuration)
        {
            return;
        }
        burnedDuration = duration;
        AttachEffect("EnemyBurnedEffect", duration);
    }

    public virtual void RemoveStun()
    {
        stunDuration = -1f;
    }

    /// <summary>
    /// Restores move speed and fire rate to 1 and detaches the attached effect. Chill and burn
    /// share that single effect slot.
    /// </summary>
    public virtual void RemoveSlowed()
    {
        slowedDuration = -1f;
        SetMoveSpeedMult(1f);
        SetFireRateMult(1f);
        RemoveAttachedEffects();
    }

    public virtual void RemoveBurned()
    {
        burnedDuration = -1f;
        RemoveAttachedEffects();
    }

    /// <summary>
    /// No quest drop while the stored LEVEL value is 10 or less, without an available quest, in
    /// multiplayer, boss-world or four-player PvP, or on level scene 0. Bosses roll against
    /// dropQuestBoss and drop two with a 5 percent chance. Enemies roll against dropQuestEnemy.
    /// </summary>
    private void SpawnQuest()
    {
		if(DecodeData.Get(GAMESTATE.LEVEL, 0) <= 10) { return; }
        if (!ItemManager.isQuestAvaiable)
        {
            return;
        }
        if(GameManager.Instance.multiPlayer || GameManager.Instance.bossWorld || GameManager.Instance.fourPvP || GameManager.levelScene == 0)
        {
            return;
        }
        if (boss)
        {
            randomSpawnQuest = UnityEngine.Random.Range(0f, 101f);
            if(randomSpawnQuest <= dropQuestBoss)
            {
                randomQuestBoss = UnityEngine.Random.Range(0, 101);
                if(randomQuestBoss < 5)
                {
                    PoolUtils.Spawn("BonusQuest", mTransform.position, Quaternion.identity);
                    PoolUtils.Spawn("BonusQuest", mTransform.position, Quaternion.identity);
                }
                else
                {
                    PoolUtils.Spawn("BonusQuest", mTransform.position, Quaternion.identity);
                }
            }
        }
        else
        {

            randomSpawnQuest = UnityEngine.Random.Range(0f, 101);
            if (randomSpawnQuest < dropQuestEnemy)
            {
                PoolUtils.Spawn("BonusQuest", mTransform.position, Quaternion.identity);
            }
        }
    }
    /// <summary>
    /// A regular enemy has a 2 percent chance (0 or 1 out of 0 to 100) to drop a mini-ship bonus of
    /// a random available type. Types 6 and 7 are skipped while that mini ship is already active.
    /// isDropMini blocks further drops while it is set.
    /// </summary>
    private void SpawnMiniship()
    {
        if (ItemManager.isSpecialDrone)
        {
            return;
        }
        if (ItemManager.countAvaiableMini == 0)
        {
            return;
        }
        if(GameManager.levelScene == 0 && GameManager.Instance.isCampaign)
        {
            return;
        }
        if(GameManager.Instance.isDropMini)
        {
            return;
        }
        if (!boss)
        {
            randomMini = UnityEngine.Random.Range(0, 101);
            if (randomMini < 2)
            {
                bonusMini = UnityEngine.Random.Range(0, ItemManager.countAvaiableMini);
                if (bonusMini == 6 && Player.Instance.miniShip[6].activeInHierarchy)
                {
                    return;
                }
                if (bonusMini == 7 && Player.Instance.miniShip[7].activeInHierarchy)
                {
                    return;
                }
                BonusMiniController bonus = PoolUtils.Spawn<BonusMiniController>("BonusMini", mTransform.position + Vector3.up/2, Quaternion.identity);
                bonus.SetType(bonusMini);
                GameManager.Instance.isDropMini = true;
                GameManager.Instance.ReCheckDropMini();
            }

        }
        
    }

    /// <summary>
    /// Drops the lucky bonus half a unit above the enemy, with the special explosion when default
    /// explosions are on.
    /// </summary>
    void SpawnLucky() {
        if (useDefaultExplosion)
        {
            PoolUtils.Spawn("ExplosionSpecial", mTransform.position, Quaternion.identity);
        }
        PoolUtils.Spawn<ItemLuckyController>("BonusLucky", mTransform.position + Vector3.up / 2, Quaternion.identity);
    }

    /// <summary>
    /// Waits the randomMini seconds rolled just before it starts, then allows one spawn on the next
    /// hit.
    /// </summary>
    IEnumerator AllowMiniShipByBoss()
    {
        yield return new WaitForSeconds(randomMini);
        isAllowSpawn = true;
    }

    /// <summary>
    /// Uses the same gates as SpawnMiniship but without the roll or the type 6 and 7 check. Only
    /// bosses without a base module spawn.
    /// </summary>
    private void SpawnMiniByBoss()
    {
        if (ItemManager.isSpecialDrone)
        {
            return;
        }
        if (!boss || mMGBaseModule != null)
        {
            return;
        }
        if (ItemManager.countAvaiableMini == 0)
        {
            return;
        }
        if (GameManager.levelScene == 0 && GameManager.Instance.isCampaign)
        {
            return;
        }
        if (GameManager.Instance.isDropMini)
        {
            return;
        }

        bonusMini = UnityEngine.Random.Range(0, ItemManager.countAvaiableMini);
        BonusMiniController bonus = PoolUtils.Spawn<BonusMiniController>("BonusMini", mTransform.position, Quaternion.identity);
        bonus.SetType(bonusMini);
        GameManager.Instance.isDropMini = true;
        GameManager.Instance.ReCheckDropMini();
    }

    protected virtual void SpaceshipExplode()
    {
        if (spaceShip != null)
        {
            spaceShip.Explosion();
        }

    }

    /// <summary>
    /// When health is 0 or less, runs the whole death sequence: count the death, force tutorial or
    /// difficulty bonuses at configured counts, then quest, lucky or mini drops, score, explosion,
    /// sound and booster drops, then BossDes or Des. If canDie is false it refills hp instead.
    /// </summary>
    public virtual void CheckDie()
    {
        BonusController bonus;
        GameContext gameContext = GameContext.Instance;
        // The armed tutorial ship drop happens on any call, whether or not the boss is dead.
        if(gameContext.isTutorial && boss && dropShipTutorial)
        {
            dropShipTutorial = false;
            bonus = Drop(6);
            isForceDropBonus = true;
            FindObjectOfType<TutorialManager>().CheckShowTutorialWithItem(bonus);
        }
        if (health <= 0)
        {
            if (canDie)
            {
                ItemManager.enemyDeathCount++;
                gameContext = GameContext.Instance;
                if (gameContext.isTutorial)
                {
                    // Tutorial schedule: when the death count reaches spawBonusIndex, a bonus
                    // drops and spawBonusIndex moves to the next configured index. After the last
                    // index, the wave 2 table is used. In wave 2 the first index drops type 11 and
                    // the others type 10.
                    if (ItemManager.enemyDeathCount == ItemManager.spawBonusIndex)
                    {
                        bool isSpawnRocket = false;
                        int[] bonusIndice = gameContext.tutorialWave1BonusIndexConfig;
                        if (!GameContext.Instance.firstWave)
                        {
                            bonusIndice = gameContext.tutorialWave2BonusIndexConfig;
                            if (ItemManager.enemyDeathCount == bonusIndice[0])
                            {
                                isSpawnRocket = true;
                            }
                        }
                        bonus = Drop(isSpawnRocket ? 11 : 10);
                        isForceDropBonus = true;
                        if (ItemManager.enemyDeathCount == bonusIndice[0])
                        {
                            FindObjectOfType<TutorialManager>().CheckShowTutorialWithItem(bonus);
                        }
                        if (gameContext.nextBonusIndex < bonusIndice.Length)
                        {
                            ItemManager.spawBonusIndex = bonusIndice[gameContext.nextBonusIndex];
                            gameContext.nextBonusIndex++;
                            if (gameContext.nextBonusIndex == bonusIndice.Length)
                            {
                                GameContext.Instance.nextBonusIndex = 0;
                                GameContext.Instance.firstWave = false;
                            }
                        }
                    }
                }
                else
                {
                    // In modes affected by difficulty, reaching spawBonusIndex drops one of two
                    // boosters at 50/50 and resets the index to 0.
                    if (GameManager.Instance.IsAffectDiffiult())
                    {
                        if (ItemManager.enemyDeathCount == ItemManager.spawBonusIndex)
                        {
                            ItemManager.spawBonusIndex = 0;
                            if (UnityEngine.Random.Range(0, 100) < 50)
                            {
                                Drop(11);
                            }
                            else
                            {
                                Drop(10);
                            }

                            isForceDropBonus = true;
                        }
                    }
                    SpawnQuest();
                    if (isLucky) {
                        SpawnLucky();
                    } else {
                        SpawnMiniship();
                    }
                }
                
                if (GameManager.Instance.endless || GameManager.Instance.isEvent || GameManager.Instance.isTournament)
                {
                    if (UIGameplay.instance.scoreController != null)
                    {
                        UIGameplay.instance.scoreController.AddPoint(pointForDie);
                    }

                }
                if (!boss && !enemyOld)
                {

                    if (useDefaultExplosion)
                    {
                        if (ItemManager.isSpecialMode)
                        {
                            PoolUtils.Spawn("ExplosionSpecial", mTransform.position, Quaternion.identity);
                        }
                        else
                        {
                            BulletController.SpawnImpact("Explosion", mTransform.position, Quaternion.identity, ImpactType.DeadExplosion);
                        }
                    }
                }
                else if (boss || enemyOld)
                {
                    SpaceshipExplode();
                }
                if (boss && GameObject.Find("BossKill") != null)
                {
                    Singleton<SoundManager>.Instance.PlaySoundFx(GAMESTATE.SOUND_ENEMY_DIE);
                }
                else
                {
                    Singleton<SoundManager>.Instance.PlaySoundFx(GAMESTATE.SOUND_ENEMY_DIE);
                }

                //Drop
                if (ItemManager.powerUp)
                {
                    if (!GameManager.Instance.multiPlayer && !GameManager.Instance.fourPvP && !GameManager.Instance.isEvent && !GameManager.Instance.bossCampaign)
                    {
                        Drop(10);
                        ItemManager.powerUp = false;
						AchivermentManager.coutBoosterUse++;
						Singleton<AchivermentManager>.Instance.UpdateData();
						DailyQuestManager.UpdateData(1, TypeDailyQuest.OTHER, 28);
                    }
                    else {
                        ItemManager.powerUp = false;
                    }
                    
                }
                else if (ItemManager.superPower)
                {
                    if (!GameManager.Instance.multiPlayer && !GameManager.Instance.fourPvP)
                    {
                        Drop(11);
                        ItemManager.superPower = false;
						AchivermentManager.coutBoosterUse++;
						Singleton<AchivermentManager>.Instance.UpdateData();
						DailyQuestManager.UpdateData(1, TypeDailyQuest.OTHER, 28);
                    }
                    else
                    {
                        ItemManager.superPower = false;
                    }
                }
                else if (dropBonus)
                {
                    Drop();
                }

                if (boss)
                {
                    BossDes();
                }
                else
                {
                    Des();
                }
            }
            else
            {
                // A lethal hit on an undying enemy restores full health and skips every death
                // step.
                hp = maxHp;

            }
        }
    }

    /// <summary>
    /// Updates boss-kill stats, shakes the camera, vibrates, removes the boss objects and drops
    /// crystals.
    /// </summary>
    protected virtual void BossDes()
    {
        AchivermentManager.timesKillboss++;
        Singleton<AchivermentManager>.Instance.UpdateData();
        if (GameManager.Instance.endless)
        {
            DailyQuestManager.UpdateData(1, TypeDailyQuest.ENDLESS, 17);
        }

        UIGameplay.instance.mCamera.ShakeCamera();
        UIRewardAll.instance.Vibrate(2);
        ObjBossDes();
        GameManager.Instance.DropCrystal();
    }


    /// <summary>
    /// Without parentDes, the boss's parent, or the boss itself, is destroyed now or after
    /// destroyDelay, or only disabled when disableOnly is set. Delays run on ItemManager's
    /// coroutines so they continue after this object is disabled. With parentDes, that object and
    /// the hpBoss bar's parent are destroyed instead.
    /// </summary>
    protected virtual void ObjBossDes(bool disableOnly = false, float destroyDelay = 0)
    {
        if (parentDes == null)
        {
            if (disableOnly)
            {
                if (mTransform.parent != null)
                {
                    mTransform.parent.gameObject.SetActive(false);
                }
                else
                {
                    mTransform.gameObject.SetActive(false);
                }
                if (destroyDelay > 0)
                {
                    ItemManager.Instance.StartCoroutine(DelayDestroy(destroyDelay));
                }
            }
            else
            {
                if (destroyDelay == 0)
                {
                    InstantDestroy();
                }
                else
                {
                    ItemManager.Instance.StartCoroutine(DelayDestroy(destroyDelay));
                }
            }
        }
        else
        {
            //Des Boss theo stage
			if(hpBoss != null) {
				Destroy(hpBoss.transform.parent.gameObject);
			}
            Destroy(parentDes);
        }
    }

    private IEnumerator DelayDestroy(float delay)
    {
        yield return new WaitForSeconds(delay);
        InstantDestroy();
    }

    private void InstantDestroy()
    {
        if (mTransform.parent != null)
        {
            Destroy(mTransform.parent.gameObject);
        }
        else
        {
            Destroy(mTransform.gameObject);
        }
    }


    /// <summary>
    /// True only in PvP when the difficulty handler rejects the current wave. The cast assumes a
    /// PvPGameManager in that mode.
    /// </summary>
    bool IsGalagaDisable()
    {
        bool ret = false;
        if (GameManager.Instance.GetGameMode() == GamePlayMode.PVP)
        {
            PvPGameManager manager = (PvPGameManager)GameManager.Instance;
            int curWave = LevelManager.Instance.GetWave();
            if (!manager.pvpDifficultyHandler.IsEnemyGalagaEnable(curWave))
            {
                ret = true;
            }
        }

        return ret;
    }


    bool IsExplosionDisable()
    {
        bool ret = false;
        if (GameManager.Instance.GetGameMode() == GamePlayMode.PVP)
        {
            PvPGameManager manager = (PvPGameManager)GameManager.Instance;
            int curWave = LevelManager.Instance.GetWave();
            if (!manager.pvpDifficultyHandler.IsEnemyExploseEnable(curWave))
            {
                ret = true;
            }
        }

        return ret;
    }

    /// <summary>
    /// Despawns a non-boss. It plays death particles and the elemental bomb, returns attack slots
    /// under the enemy, freezes the player for frozen attackers and updates kill stats outside the
    /// tutorial. It then either destroys kept-off old enemies or rolls the death shot, leaves
    /// aliveEnemies, returns to the pool and uncounts the life.
    /// </summary>
    public virtual void Des()
    {
        if (boss)
        {
            return;
        }
        foreach (var p in psPlayOnDes)
        {
            if (p != null)
                p.Play(true);
        }
        if(elemDBombType != ElementType.Null)
        {
            // The pool key is ElemDBomb_ followed by the element name.
            MGEffectOneShot explosion = PoolUtils.Spawn("ElemDBomb_" + elemDBombType, transform.position, Quaternion.identity).GetComponent<MGEffectOneShot>();
            explosion.Play();
        }
		if(typeEnemy == 11) {
			 BulletController.SpawnImpact("FxEnemyBombDestroy", mTransform.position, Quaternion.identity, ImpactType.BulletImpact);
		}
        if (isFast)
        {
            DailyQuestManager.UpdateData(1, TypeDailyQuest.CAMPAIN, 6);
            // posReturn goes back under the enemy at its origin, so the next life starts with it
            // attached locally.
            posReturn.SetParent(mTransform);
            posReturn.localPosition = Vector3.zero;
        }
        if (isTeleAttack)
        {
            posReturn.SetParent(mTransform);
            posReturn.localPosition = Vector3.zero;
            childrenTrans.localScale = Vector3.one;

            boxCollider.enabled = true;
        }
		if(isFlyAttack && !IsGalagaDisable()) {
			flyWeapon.gameObject.SetActive(false);
			if(posReturn != null) {
				posReturn.SetParent(mTransform);
				posReturn.localPosition = Vector3.zero;
			}
			isFlyAttack = false;
		}

        // Only one frozen attacker freezes the player at a time; the player's isFrozen flag blocks
        // the others while it is set.
        if (isFrozenAttack && !mPlayerController.isFrozen)
        {
            mPlayerController.fxBeFrozen.SetActive(true);
            mPlayerController.isFrozen = true;
            fxFrozenAtt.SetActive(false);
            mPlayerController.StartCooldownFrozen();
        }
        if (waitFastAttackCouroutine != null)
        {
            StopCoroutine(waitFastAttackCouroutine);
        }
        if (waitTeleCouroutine != null)
        {
            StopCoroutine(waitTeleCouroutine);
        }
        if (!TSingleton<GameContext>.Instance.isTutorial)
        {
            AchivermentManager.coutChickenKill++;
            Singleton<AchivermentManager>.Instance.UpdateData();
            DailyQuestManager.UpdateData(1, TypeDailyQuest.CAMPAIN, 4);
        }
        if (isShield)
        {
            DailyQuestManager.UpdateData(1, TypeDailyQuest.CAMPAIN, 6);
        }
        // Old enemies that aren't kept are destroyed here and skip the pool cleanup below; their
        // aliveEnemies removal happens in OnDisable.
        if (enemyOld && !dontDestroy)
        {
            Destroy(gameObject);
            return;
        }
        // Cancels FireLoop and any pending StartAnim, so a pooled enemy stops firing.
        CancelInvoke();
        if (objShield != null && objShield.activeInHierarchy)
        {
            objShield.SetActive(false);
            protectByShield = false;
        }
        if (fxFire != null && fxFire.activeInHierarchy)
        {
            fxFire.SetActive(false);
        }
        isShield = false;
        // Special mode rolls a death shot here: 7, 8 or 25 percent by levelSpecial. Other modes
        // reuse the roll from StartNew. Either way the shot fires only more than 3 units from the
        // player.
        if (ItemManager.isSpecialMode)
        {
            if (!ItemManager.isSpecialDrone)
            {
                if (ItemManager.levelSpecial <= 3)
                {
                    maxRandomFire = 7;
                }
                else if (ItemManager.levelSpecial >= 4 && ItemManager.levelSpecial <= 7)
                {
                    maxRandomFire = 8;
                }
                else
                {
                    maxRandomFire = 25;
                }
                randomFireSpecial = UnityEngine.Random.Range(0f, 101f);

                if (randomFireSpecial <= maxRandomFire)
                {
                    distanceToPlayer = Vector3.Distance(mTransform.position, mPlayerController.transform.position);
                    if (distanceToPlayer > 3)
                    {
                        fireSpecial.StartShotRoutine();
                        DailyQuestManager.UpdateData(1, TypeDailyQuest.CAMPAIN, 5);
                    }
                }
            }
        }
        else
        {
            if (randomFireSpecial != -1 && randomFireSpecial <= maxRandomFire)
            {
                distanceToPlayer = Vector3.Distance(mTransform.position, mPlayerController.transform.position);
                if (distanceToPlayer > 3 && !IsExplosionDisable())
                {
                    fireSpecial.StartShotRoutine();
                    DailyQuestManager.UpdateData(1, TypeDailyQuest.CAMPAIN, 5);
                }
            }
        }
        
        if(addedToAliveEnemies)
        {
            GameManager.aliveEnemies.Remove(this);
            addedToAliveEnemies = false;
        }
        PoolUtils.Despawn(mTransform, true);
        if (countedInSpawn)
        {
            countedInSpawn = false;
            --SpawnEnemy.count;
        }
    }



    /// <summary>
    /// Hit bounce: the first child jumps back to its own position with a jump height of its local y
    /// plus 0.1, over 0.2 seconds. Bosses set checkTake but get no tween, so EndTake never clears
    /// it for them.
    /// </summary>
    protected virtual void TakeDmg()
    {
        checkTake = true;
        if (!boss)
        {
            mTransform.GetChild(0).DOLocalJump(mTransform.GetChild(0).localPosition, mTransform.GetChild(0).localPosition.y + 0.1f, 1, 0.2f).OnComplete(EndTake);
            if (mPlayerController.typeBull == 8)
            {
                BulletController.SpawnImpact("EffHitBull8", (mTransform.position + Vector3.up / 2), Quaternion.identity, ImpactType.BulletImpact);
            } 
        }
    }
    void EndTake()
    {
        checkTake = false;
    }
    private BonusController Drop(int index)
    {
        BonusController bonus = PoolUtils.Spawn<BonusController>("Bonus", mTransform.position, Quaternion.identity);
        bonus.SetType(index);
        return bonus;
    }
    /// <summary>
    /// Drops the item only once BonusController reports that the timer for its code has passed.
    /// </summary>
    private void DropPowerOrSuperBonus(bool superItem)
    {
        int bonusCode = superItem ? 11 : 10;
        if (BonusController.IsDropBonusTimePass(bonusCode, false))
        {
            BonusController bonus = PoolUtils.Spawn<BonusController>("Bonus", mTransform.position, Quaternion.identity);
            if (superItem)
            {
                bonus.SetType(11);

            }
            else
            {
                bonus.SetType(10);

            }
        }
    }
    /// <summary>
    /// Normal drop path, skipped for lucky enemies, after a forced drop and in boss campaign. A
    /// scripted ship drop takes precedence over the random roll.
    /// </summary>
    private void Drop()
    {
        if (isLucky || isForceDropBonus)
        {
            return;
        }
        if(!GameManager.Instance.bossCampaign)
        {
            if (DropBonusTryShip())
            {
                return;
            }
            CheckDropBonus();
        }
    }
    private void DropPowerItem()
    {
        int bonusCode = 10;

        if (BonusController.IsDropBonusTimePass(bonusCode, false))
        {
            BonusController bonus = PoolUtils.Spawn<BonusController>("Bonus", mTransform.position, Quaternion.identity);

            bonus.SetType(10);



        }
    }
    /// <summary>
    /// Every 10 seconds for bosses. In endless and multiplayer modes, half the time a power item
    /// drops with a chance of 100 minus 10 × the player's bullet level (level 3 gives 70);
    /// otherwise there is a 51 percent ship roll. Boss campaign gets only the ship roll, and
    /// boss-world and clan-boss modes use the endless rule.
    /// </summary>
    void CheckDropBonusForBoss()
    {
        int random = UnityEngine.Random.Range(0, 100);
        int random1 = UnityEngine.Random.Range(0, 100);
        if (GameManager.Instance.endless || GameManager.Instance.fourPvP || GameManager.Instance.multiPlayer)
        {
            if (random < 50)
            {
                if (random1 < 100 - 10 * GameManager.Instance.GetLevelBullPlayer())
                {
                    DropPowerItem();
                }
            }
            else if (random1 < 51)
            {
                CheckDropShip();
            }
        }
        if (GameManager.Instance.bossCampaign)
        {
            if (random1 < 51)
            {
                CheckDropShip();
            }
        }
        else if (GameManager.Instance.isBossWorld || GameManager.Instance.isClanBoss)
        {
            if (random < 50)
            {
                if (random1 < 100 - 10 * GameManager.Instance.GetLevelBullPlayer())
                {
                    DropPowerItem();
                }
            }
            else if (random1 < 51)
            {
                CheckDropShip();
            }
        }



    }
    /// <summary>
    /// For normal, roll under percentBonus: dropType 1 drops power, 2 drops super, and any other
    /// type rolls items when percentBonus is 50 or more and ships otherwise. The bullet and super
    /// kinds always drop their item.
    /// </summary>
    private void CheckDropBonus()
    {
        MGDebug.Log(DevId.Dung, dropBonusEnemy.ToString());
        if (dropBonusEnemy == DropBonusEnemy.normal)
        {
            int random = UnityEngine.Random.Range(0, 100);
            if (random < percentBonus)
            {
                if (dropType == 1)
                {
                    DropPowerOrSuperBonus(false);
                }
                else if (dropType == 2)
                {
                    DropPowerOrSuperBonus(true);
                }
                else
                {
                    if (percentBonus >= 50)
                    {
                        CheckDropItem();
                    }
                    else
                    {
                        CheckDropShip();
                    }
                }
            }
        }
        else if (dropBonusEnemy == DropBonusEnemy.bullet)
        {
            BonusController bonus = PoolUtils.Spawn<BonusController>("Bonus", mTransform.position, Quaternion.identity);

            bonus.SetType(10);
        }
        else if (dropBonusEnemy == DropBonusEnemy.super)
        {
            BonusController bonus = PoolUtils.Spawn<BonusController>("Bonus", mTransform.position, Quaternion.identity);

            bonus.SetType(11);
        }
    }
    /// <summary>
    /// 25 percent super, 75 percent power, each gated by its own drop timer. Super goes through
    /// SuperPower() rather than SetType.
    /// </summary>
    private void CheckDropItem()
    {
        int random = UnityEngine.Random.Range(0, 100);
        var isSuper = random < 25;
        if (BonusController.IsDropBonusTimePass(isSuper ? 11 : 10, false))
        {
            BonusController bonus = PoolUtils.Spawn<BonusController>("Bonus", mTransform.position, Quaternion.identity);
            if(isSuper)
                bonus.SuperPower();
            else
                bonus.SetType(10);
        }
    }
    /// <summary>
    /// The type comes from the player's bullet type and level, and -1 means none. In PvP
    /// random-ship mode, ship types are not dropped.
    /// </summary>
    private void CheckDropShip()
    {
        int randomType = BonusController.GetRandomType(mPlayerController.typeBull, mPlayerController.levelBull);
        if (!ItemManager.IsPVPRandomShip() || !BonusController.IsShip(randomType))
        {
            if (BonusController.IsDropBonusTimePass(randomType, false) && randomType != -1)
            {
                BonusController bonus = PoolUtils.Spawn<BonusController>("Bonus", mTransform.position, Quaternion.identity);
                bonus.SetType(randomType);
            }
        }
    }

    /// <summary>
    /// On wave 9 of certain level scenes, while checkDrop is false, drops a scripted ship when the
    /// stored value for that ship slot is 0. It returns true so no other drop follows.
    /// </summary>
    private bool DropBonusTryShip()
    {
        if (LevelManager.Instance.GetWave() == 9 && ItemManager.checkDrop == false)
        {
            if (GameManager.levelScene == 9 && DecodeData.Get(UpgradeWP.GetSpaceShipPrefsNew(4), 0) == 0)
            {
                Drop(3);
                ItemManager.checkDrop = true;
                return true;
            }
            if (GameManager.levelScene == 17 && DecodeData.Get(UpgradeWP.GetSpaceShipPrefsNew(5), 0) == 0)
            {
                Drop(4);
                ItemManager.checkDrop = true;
                return true;
            }
            if (GameManager.levelScene == 25 && DecodeData.Get(UpgradeWP.GetSpaceShipPrefsNew(6), 0) == 0)
            {
                Drop(5);
                ItemManager.checkDrop = true;
                return true;
            }
            if (GameManager.levelScene == 33 && DecodeData.Get(UpgradeWP.GetSpaceShipPrefsNew(7), 0) == 0)
            {
                Drop(6);
                ItemManager.checkDrop = true;
                return true;
            }
            if (GameManager.levelScene == 41 && DecodeData.Get(UpgradeWP.GetSpaceShipPrefsNew(8), 0) == 0)
            {
                Drop(7);
                ItemManager.checkDrop = true;
                return true;
            }
            if (GameManager.levelScene == 57 && DecodeData.Get(UpgradeWP.GetSpaceShipPrefsNew(9), 0) == 0)
            {
                Drop(8);
                ItemManager.checkDrop = true;
                return true;
            }
            if (GameManager.levelScene == 70 && DecodeData.Get(UpgradeWP.GetSpaceShipPrefsNew(10), 0) == 0)
            {
                Drop(9);
                ItemManager.checkDrop = true;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A lucky enemy that is not killed leaves after 10 seconds: the teleport effect plays and the
    /// enemy is pooled, with no drops or count changes.
    /// </summary>
    void HideLuckyEnemy()
    {
        PoolUtils.Spawn("FxEnemyTele", mTransform.position, Quaternion.identity);
         if(addedToAliveEnemies)
        {
            GameManager.aliveEnemies.Remove(this);
            addedToAliveEnemies = false;
        }
        PoolUtils.Despawn(mTransform, true);
    }

    /// <summary>
    /// Shared by all movement tweens: each new tween copies it into its timeScale, and ApplySlowed
    /// refuses multipliers above it.
    /// </summary>
    public float currentSpeedMult = 1f;
    public void SetMoveSpeedMult(float spdMult = 1f)
    {
        currentSpeedMult = spdMult;
        if (twnMove != null)
        {
            twnMove.timeScale = currentSpeedMult;
        }
        if(eFly != null)
        {
            eFly.SetMoveSpeedMult(spdMult);
        }
        if (bossMove != null)
        {
            bossMove.SetMoveSpeedMult(spdMult);
        }
    }

    /// <summary>
    /// Stores 1 / mult as the delay multiplier everywhere, so 0.5 gives 2 and doubles the delays.
    /// Bosses with a base module use the mgboss delay field when they have a controller and get no
    /// controller change without one.
    /// </summary>
    public void SetFireRateMult(float mult = 1f)
    {
        mult = 1 / mult;
        timeLoopMult = mult;
        foreach (var shot in allShots)
        {
            shot.betweenDelayMult = mult;
        }
        if (boss && GetComponent<MGBaseModule>() != null)
        {
            MGBossController controller = GetComponent<MGBossController>();
            if (controller != null)
            {
                foreach (var ctrl in allShotCtrls)
                {
                    ctrl.shotDelayMult_mgboss = mult;
                }
            }
        }
        else
        {
            foreach (var ctrl in allShotCtrls)
            {
                ctrl.shotDelayMult = mult;
            }
        }
    }

    /// <summary>
    /// Reuses the attacher while it is active and still targets this enemy, only updating its
    /// delay, so a second effect name is not spawned until the first detaches. Otherwise a new one
    /// is spawned. A detachDelay of -1 is the default.
    /// </summary>
    public void AttachEffect(string effectName, float detachDelay = -1f)
    {
        if (effectAttacher == null
            || effectAttacher.target != transform
            || !effectAttacher.gameObject.activeSelf)
        {
            effectAttacher = PoolUtils.Spawn<MGEffectAttacher>(effectName, transform.position, new Quaternion());
        }
        effectAttacher.target = transform;
        effectAttacher.detachDelay = detachDelay;
    }

    public void RemoveAttachedEffects()
    {
        if (effectAttacher != null
            && effectAttacher.target == transform)
        {
            effectAttacher.Detach();
        }
    }

    public void ClearElemTrail()
    {
        if(elemTrail != null)
        {
            elemTrail.Clear();
        }
    }

    static int checkTypeDuration;
}
