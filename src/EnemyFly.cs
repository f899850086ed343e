/*
 * Moves an enemy along DOTween paths once StartFly has set it up. The enemy either follows its
 * path or teleports or scales into the path's last point. EndMove then picks one follow-up: a
 * special attack on the Enemy component, jumping at the player, swapping places, circling away,
 * squid darting, event-driven swaps or chasing. Nearly all motion runs through the single twnMove
 * tween, which is killed before each new one and takes moveSpdMult as its timeScale. Delayed steps
 * use Invoke by method name, so renaming those methods breaks the schedule. Bullet hits in
 * OnTriggerEnter2D can stun or freeze the enemy by pausing every tween on its transform, or make
 * it jump.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class EnemyFly : MonoBehaviour
{
    public Animator squidAnimator;
    public EnemyGunCtr enemeGunCtr;
    public Enemy enemy;
    /// <summary>
    /// World-space waypoints; StartFly snaps a non-tele enemy onto paths[0].
    /// </summary>
    public Vector3[] paths;
    public bool loopPath;
    public bool isCuver;
    public float durationMove;
    /// <summary>
    /// When set, the enemy waits after arriving until a hit (checkHit) makes it jump at the player.
    /// </summary>
    public bool hitTofly;
    public float durationHit;
    public bool jumpToChar;
    public float delayJump;
    public bool moveToChar;
    public float durationMoveToChar;
    public bool newType;
    public float delayTimeStart;

    /// <summary>
    /// When above zero, a Jump is scheduled flyEndless + 1 seconds after arrival, and another
    /// delayFlyEndless seconds after each return.
    /// </summary>
    public float flyEndless;
    public float delayFlyEndless;

    /// <summary>
    /// Blocks a second Stun while one is running.
    /// </summary>
    private bool checkStun;
    /// <summary>
    /// Set only in EndMove's fallback branch, so type-20 bullets stun the enemy only after it has
    /// arrived.
    /// </summary>
    private bool startCheckStun;
    /// <summary>
    /// Local position saved before a jump or a circling run; the enemy returns to it afterwards.
    /// </summary>
    private Vector3 localPos;

    private Transform mTransform;

    /// <summary>
    /// Extra fraction added to the jump duration, from the slow-enemy card level; 0 when no level
    /// matches.
    /// </summary>
    private float speedEnemySlow;
    /// <summary>
    /// Remembers that freezing removed the enemy's fire, so CancelFrozen can restore it.
    /// </summary>
    private bool isHaveFire;

    [Header("Squid Move")]
    public bool isSquidMove;
    public float timeDelayMoveSquid;
    public float durationSquidMove;
    public float durationBetweentSquidMove;
    private bool lookAtCharacter;
    [Header("Move Around")]
    public Transform vectorDown;
    public bool isMoveRound;
    public bool isLoopMoveAroud;
    public float delayStartMoveAround;
    public float delayNextMoveAround;
    private bool moveAroudChar;
    /// <summary>
    /// Target rotation with its x and y parts zeroed, leaving only the turn about the screen axis.
    /// </summary>
    private Quaternion rote;
    /// <summary>
    /// Seconds spent circling; the enemy turns toward rote only during the first 4.
    /// </summary>
    private float timeAround = 0;

    [Header("Swapped Random")]
    public float nextSwad = 1f;
    /// <summary>
    /// Sibling index of the last partner, so the same index is not picked twice in a row.
    /// </summary>
    private int lastIndexSwapped = -1;
    public bool isSwapped;
    /// <summary>
    /// True while mid-swap, so other enemies do not pick this one as a partner.
    /// </summary>
    public bool swapping;

    [Header("MoveType2")]
    public bool isMoveType2;
    /// <summary>
    /// Second path. Its first point is reached by a DOMove lasting durationNextPointV2, then the
    /// whole path runs over durationMove2.
    /// </summary>
    public Vector3[] pathsV2;
    public float durationNextPointV2 = 1;
    public float durationTransit = 1;
    public float durationMove2 = 2;
    public float speedMove2 = 2;

    [Header("NewApear")]
    public int isNewApear; // type apear : 0 - default, 1 - tele, 2 - scale,

    public bool isSwappedEnemy;
    public float durationSwap;
    /// <summary>
    /// currentSwapp wraps at this count, so it must not exceed pathsIDSwap.Length.
    /// </summary>
    public int totalPointSwapp;
    /// <summary>
    /// Ids looked up in GAMESTATE.listSwappEne, in order, to find where each swap moves to.
    /// </summary>
    public int[] pathsIDSwap;
    [Header("Swapped Direct")]
    private int currentSwapp = 0;
    /// <summary>
    /// Key under which this enemy registers its local position for other swap enemies.
    /// </summary>
    public int idSwapp;

    public bool isTeleEnemy;
    public float timeBetwenMove;
    public float durationMoveTele;

    [Header("Tele Enemy")]
    private int nextPosision = 1;
    /// <summary>
    /// Armed while the enemy waits for a hit before jumping at the player.
    /// </summary>
    private bool checkHit = false;

    /// <summary>
    /// Number of LateUpdates after each loop restart that clear the trail, so the snap from the
    /// path's end back to its start leaves no streak.
    /// </summary>
    private const int CLEAR_TRAIL_FRAMES = 3;
    private int curClearTrailFrames = 0;

    private Tween twnMove;
    /// <summary>
    /// Kept so every new tween gets the current speed multiplier.
    /// </summary>
    private float moveSpdMult = 1f;

    private void OnDisable()
    {
        // Drops every pending Invoke-scheduled step (jump, squid move, swap, stun or freeze end).
        CancelInvoke();
        if (isSwappedEnemy)
            EventManager.RemoveListener("SwappedEnemy", DoSwappEnemy);
    }

    void Awake()
    {
        // Card levels 1 to 4 map to 0.10 to 0.25; any other value leaves speedEnemySlow at 0.
        switch (DecodeData.Get(GAMESTATE.CARD_SLOW_ENEMY, 0))
        {
            case 1: speedEnemySlow = 0.10f; break;
            case 2: speedEnemySlow = 0.15f; break;
            case 3: speedEnemySlow = 0.20f; break;
            case 4: speedEnemySlow = 0.25f; break;
            default: break;
        }

        mTransform = transform;
    }

    void Update()
    {
        if (moveAroudChar)
        {
            PlayerController player = PlayerController.Instance;
            // Vector3.back as up keeps the rotation in the screen plane; the forward direction
            // points away from the player.
            rote = Quaternion.LookRotation(transform.position - player.transform.position, Vector3.back);
            rote.x = rote.y = 0;
            timeAround += Time.deltaTime;
            if (timeAround < 4)
            {
                // Turns at 200 degrees per second, and only for the first 4 seconds of circling.
                transform.rotation = Quaternion.RotateTowards(transform.rotation, rote, Time.deltaTime * 200 * 1);
            }
            // Moves 5 units per second toward the child below, which keeps moving ahead of the
            // enemy.
            transform.position = Vector3.MoveTowards(transform.position, vectorDown.transform.position, Time.deltaTime * 5);
            Vector3 worldPos = gameObject.transform.position;
            worldPos.z = Camera.main.transform.position.z;

            Vector2 posView = Camera.main.WorldToViewportPoint(worldPos);
            // Ends circling once the enemy is more than 0.2 viewport units outside the screen on
            // any side.
            if (posView.y > 1.2f || posView.y < -0.2 || posView.x > 1.2f || posView.x < -0.2)
            {
                moveAroudChar = false;
                EndMoveAroundChar();
                timeAround = 0;
            }
        }
    }

    void LateUpdate()
    {
        // Counts down the frames set on each loop restart, clearing the trail every frame until it
        // reaches 0.
        if (curClearTrailFrames > 0)
        {
            curClearTrailFrames--;
            enemy.ClearElemTrail();
        }
    }

    public void StartFly(Vector3[] paths, bool loopPath, bool isCuver, float durationMove, bool hitTofly, float durationHit, bool jumpToChar, float delayJump, bool moveToChar, float durationMoveToChar, bool newType, float delayTimeStart, bool isSquidMove, float timeDelayMoveSquid, float durationSquidMove, float durationBetweentSquidMove, bool isMoveRound, bool isLoopMoveAroud, float delayStartMoveAround, float delayNextMoveAround, float nextSwad, bool isSwapped, bool isMoveType2, float durationNextPointV2, float durationTransit, float durationMove2, float speedMove2, Vector3[] pathsV2, int isNewApear,
                         bool isSwappedEnemy, float durationSwap, int totalPointSwapp, int[] pathsIDSwap, int idSwapp, bool isTeleEnemy, float timeBetwenMove, float durationMoveTele,
                         float flyEndless = 0, float timedelayFlyEndless = 5)
    {
        // Kills every tween on the transform and any pending Invoke, so a restarted enemy keeps no
        // earlier motion.
        mTransform.DOKill();
        CancelInvoke();
        checkHit = false;
        this.paths = paths;
        this.delayTimeStart = delayTimeStart;
        this.loopPath = loopPath;
        this.isCuver = isCuver;
        this.durationMove = durationMove;
        this.hitTofly = hitTofly;
        this.durationHit = durationHit;
        this.jumpToChar = jumpToChar;
        this.delayJump = delayJump;
        this.moveToChar = moveToChar;
        this.durationMoveToChar = durationMoveToChar;
        this.newType = newType;

        this.flyEndless = flyEndless;
        this.isSquidMove = isSquidMove;
        this.timeDelayMoveSquid = timeDelayMoveSquid;
        this.durationSquidMove = durationSquidMove;
        this.durationBetweentSquidMove = durationBetweentSquidMove;

        this.isMoveRound = isMoveRound;
        this.isLoopMoveAroud = isLoopMoveAroud;
        this.delayStartMoveAround = delayStartMoveAround;
        this.delayNextMoveAround = delayNextMoveAround;

        this.nextSwad = nextSwad;
        this.isSwapped = isSwapped;

        this.isMoveType2 = isMoveType2;
        this.durationNextPointV2 = durationNextPointV2;
        this.durationTransit = durationTransit;
        this.durationMove2 = durationMove2;
        this.speedMove2 = speedMove2;
        this.pathsV2 = pathsV2;

        this.isNewApear = isNewApear;

        this.isSwappedEnemy = isSwappedEnemy;
        this.durationSwap = durationSwap;
        this.totalPointSwapp = totalPointSwapp;
        this.pathsIDSwap = pathsIDSwap;
        this.idSwapp = idSwapp;

        this.isTeleEnemy = isTeleEnemy;
        this.timeBetwenMove = timeBetwenMove;
        this.durationMoveTele = durationMoveTele;

        // Swap and tele indices start over on every StartFly.
        this.currentSwapp = 0;
        this.nextPosision = 1;

        this.delayFlyEndless = timedelayFlyEndless;

        startCheckStun = false;
        isHaveFire = false;
        moveAroudChar = false;
        if (!isTeleEnemy)
            mTransform.position = paths[0];

        // Creates the helper child that Update steers toward during circling.
        GameObject vectorDown = new GameObject();
        vectorDown.transform.SetParent(transform);
        vectorDown.transform.localPosition = new Vector3(0, -1, 0);
        this.vectorDown = vectorDown.transform;

        CancelInvoke();
        Move();
    }

    void Move()
    {
        if (isTeleEnemy)
        {
            StartCoroutine(StartTeleMove());
        }
        else
        if (isNewApear == 0 || loopPath)
        {
            MGUtils.KillTween(twnMove);
            PathType path = PathType.Linear;
            if (isCuver)
            {
                path = PathType.CatmullRom;
            }
            if (loopPath && !isMoveType2)
            {
                // Loops 1000 times, so EndMove runs only after all loops finish. Each restart sets
                // the trail to be cleared for the next few frames.
                twnMove = mTransform.DOPath(paths, durationMove, path, PathMode.Ignore, 10, null).SetEase(Ease.Linear).SetLoops(1000, LoopType.Restart).OnComplete(EndMove)
                .OnStepComplete(() =>
                {
                    curClearTrailFrames = CLEAR_TRAIL_FRAMES;
                    enemy.ClearElemTrail();
                });
            }
            else
            {
                // new swap enemy 
                if (isSwappedEnemy)
                    transform.GetComponent<BoxCollider2D>().enabled = false;
                // A one-shot path ends in CheckMoveV2, which either chains the second path or goes
                // to EndMove.
                twnMove = mTransform.DOPath(paths, durationMove, path, PathMode.Ignore, 10, null)
                    .SetEase(Ease.Linear)
                    .OnComplete(CheckMoveV2);
            }
            // Applies the current speed multiplier to the path just created.
            twnMove.timeScale = moveSpdMult;
        }
        else if (isNewApear == 1 && !loopPath)
        {
            // A teleport or scale entrance skips the path and appears at its last point.
            int count = paths.Length;
            StartCoroutine(TeleApear(count));
        }
        else if (isNewApear == 2 && !loopPath)
        {
            int count = paths.Length;
            StartCoroutine(ScaleApear(count));
        }
    }

    //tele moving onwards
    IEnumerator StartTeleMove()
    {
        // Waits durationMove minus 1 second, or nothing when durationMove is 1 or less; for
        // example, 3 gives a 2 s wait, then the effect, then 0.2 s more.
        yield return new WaitForSeconds(durationMove <= 1f ? 0 : durationMove - 1f);
        Vector3 posSpawn = paths[nextPosision - 1];

        PoolUtils.Spawn("FxEnemyTele", posSpawn, mTransform.rotation);
        yield return new WaitForSeconds(0.2f);
        transform.position = paths[nextPosision - 1];
        MoveTele();
    }
    /// <summary>
    /// Moves to paths[nextPosision] over durationMoveTele, then advances the index, wrapping to 0.
    /// With 3 points, successive calls go to paths[1], paths[2], then paths[0].
    /// </summary>
    public void MoveTele()
    {
        MGUtils.KillTween(twnMove);

        twnMove = mTransform.DOMove(paths[nextPosision], durationMoveTele, false).SetEase(Ease.Linear).OnComplete(() =>
        {
            enemeGunCtr.SetAnim(1);
        });
        twnMove.timeScale = moveSpdMult;
        nextPosision++;
        if (nextPosision >= paths.Length)
        {
            nextPosision = 0;
        }
    }

    //scale
    IEnumerator ScaleApear(int count)
    {
        // Waits the full path duration, then appears at the last point at 10 times its size and
        // shrinks to normal over 0.4 s. The collider stays off until the shrink ends.
        yield return new WaitForSeconds(durationMove);
        transform.GetComponent<BoxCollider2D>().enabled = false;
        transform.position = paths[count - 1];
        transform.localScale = new Vector3(10, 10, 1f);
        transform.DOScale(new Vector3(1f, 1f, 1f), 0.4f).OnComplete(() =>
        {
            transform.GetComponent<BoxCollider2D>().enabled = true;
            EndMove();
        });
    }

    //teleport apear
    IEnumerator TeleApear(int count)
    {
        // Same timing as StartTeleMove: the effect shows at the last point 0.2 s before the enemy
        // is placed there.
        yield return new WaitForSeconds(durationMove <= 1f ? 0 : durationMove - 1f);
        Vector3 posSpawn = paths[count - 1];

        PoolUtils.Spawn("FxEnemyTele", posSpawn, mTransform.rotation);
        yield return new WaitForSeconds(0.2f);
        transform.position = paths[count - 1];
        EndMove();

    }
    void CheckMoveV2()
    {
        if (isMoveType2)
        {
            // Pauses for durationTransit before the second path starts.
            Invoke("MoveType2", durationTransit);
        }
        else
            EndMove();
    }

    void MoveType2()
    {
        PathType path = PathType.Linear;
        if (isCuver)
        {
            path = PathType.CatmullRom;
        }
        MGUtils.KillTween(twnMove);
        if (loopPath)
        {
            // In loop mode the path ends by calling Move, which starts the round again; otherwise
            // the path below ends in EndMove.
            twnMove = transform.DOMove(pathsV2[0], durationNextPointV2)
                .OnComplete(() =>
                {
                    // The path tween is not stored in twnMove, so SetMoveSpeedMult and later
                    // KillTween calls reach only the approach move.
                    transform.DOPath(pathsV2, durationMove2, path, PathMode.Ignore, 10, null).SetEase(Ease.Linear).OnComplete(Move);
                });
        }
        else twnMove = transform.DOMove(pathsV2[0], durationNextPointV2)
                .OnComplete(() =>
                {
                    transform.DOPath(pathsV2, durationMove2, path, PathMode.Ignore, 10, null).SetEase(Ease.Linear).OnComplete(EndMove);
                });
        twnMove.timeScale = moveSpdMult;
    }

    public void SetMoveSpeedMult(float spdMult = 1)
    {
        // Stored so later tweens use it; only the current tween is retimed here.
        moveSpdMult = spdMult;
        if (twnMove != null)
            twnMove.timeScale = spdMult;
    }
    void EndMove()
    {
        // Checks run in order and the first match wins; the three special attacks need the enemy
        // within x of ±3.5.
        if (enemy.typeEnemy == 12)
        {
            enemy.FireAimAttack();
        }
        else if (enemy.isFast && gameObject.transform.position.x >= -3.5f && gameObject.transform.position.x <= 3.5f)
        {
            if (enemy.posReturn != null) enemy.posReturn.SetParent(gameObject.transform.parent);
            enemy.StartFastAttack();
        }
        else if (!enemy.isShield && enemy.isTeleAttack && gameObject.transform.position.x >= -3.5f && gameObject.transform.position.x <= 3.5f)
        {
            if (enemy.posReturn != null) enemy.posReturn.SetParent(gameObject.transform.parent);
            enemy.StartTeleAttack();
        }
        else if (enemy.isFlyAttack && gameObject.transform.position.x >= -3.5f && gameObject.transform.position.x <= 3.5f)
        {
            if (enemy.posReturn != null) enemy.posReturn.SetParent(gameObject.transform.parent);
            enemy.StartFlyAttack();
        }
        else
        {
            // Fallback branch: only the first matching movement flag takes effect, while
            // flyEndless can add jumps on top of it.
            startCheckStun = true;
            if (!moveToChar)
            {
                if (hitTofly)
                {
                    checkHit = true;
                }
                else if (jumpToChar)
                {
                    Invoke("Jump", delayJump);
                }
                else if (isSwapped)
                {
                    Debug.Log("Swapped ===============");
                    Swapped();
                }
                else if (isMoveRound)
                {
                    Invoke("MoveAroundChar", delayStartMoveAround);
                }
                else if (isSquidMove)
                {
                    Invoke("DoSquidMove", timeDelayMoveSquid);
                }
                else if (isSwappedEnemy)
                {
                    // Dictionary.Add throws if another enemy has already registered the same
                    // idSwapp.
                    GAMESTATE.listSwappEne.Add(idSwapp, transform.localPosition);
                    // Re-enables the collider that Move turned off for swap enemies while they
                    // travelled.
                    transform.GetComponent<BoxCollider2D>().enabled = true;
                    EventManager.AddListener("SwappedEnemy", DoSwappEnemy);
                }
                if (flyEndless > 0)
                {
                    Invoke("Jump", flyEndless + 1);
                }
            }
            else
            {
                MoveToChar();
            }
        }
    }

    public void DoSwappEnemy()
    {
        Vector3 point;
        // Moves to the position registered under the next id and repeats 1 s after arriving. The
        // index advances even when the id is missing; with totalPointSwapp 3 it runs 0, 1, 2, 0.
        if (GAMESTATE.listSwappEne.TryGetValue(pathsIDSwap[currentSwapp], out point))
        {
            MGUtils.KillTween(twnMove);

            twnMove = transform.DOLocalMove(point, durationSwap).OnComplete(() =>
            {
                Invoke("DoSwappEnemy", 1);
            });
            twnMove.timeScale = moveSpdMult;
        }

        currentSwapp++;
        if (currentSwapp >= totalPointSwapp)
            currentSwapp = 0;
    }

    void DoSquidMove()
    {
        Vector3 targetPos = PlayerController.Instance.gameObject.transform.position;
        // Aims at a random point within 2 units of the player on each axis, turns to face it over
        // 0.5 s, then darts.
        float X = Random.RandomRange(-2f, 2f);
        float Y = Random.RandomRange(-2f, 2f);
        targetPos = new Vector3(targetPos.x + X, targetPos.y + Y, 0);
        rote = Quaternion.LookRotation(transform.position - targetPos, Vector3.back);
        rote.x = rote.y = 0;
        MGUtils.KillTween(twnMove);
        twnMove = transform.DORotateQuaternion(rote, 0.5f).OnComplete(() =>
        {
            MoveSquid(targetPos);
        });
        twnMove.timeScale = moveSpdMult;
    }
    void MoveSquid(Vector3 targetPos)
    {
        // A reach between 0.8 and 1.1 makes the dart stop short of the point or overshoot it.
        float reach = Random.RandomRange(0.8f, 1.1f);
        Vector3 destination = (targetPos - transform.position) * reach;
        destination = transform.position + destination;
        // Clamps x to ±3.80 and shifts y by the overflow. For example, x = -4.3 gives an overflow
        // of -0.5, so y rises by 0.5 and x becomes -3.80. The y clamp at ±6.27 shifts x the same
        // way.
        if (destination.x < -3.80f)
        {
            float x = destination.x + 3.80f;
            destination.y -= x;
            destination.x = -3.80f;
        }
        else if (destination.x > 3.80f)
        {
            float x = destination.x - 3.80f;
            destination.y -= x;
            destination.x = 3.80f;
        }
        if (destination.y < -6.27f)
        {
            float x = destination.y + 6.27f;
            destination.x -= x;
            destination.y = -6.27f;
        }
        else if (destination.y > 6.27f)
        {
            float x = destination.y - 6.27f;
            destination.x -= x;
            destination.y = 6.27f;
        }
        MGUtils.KillTween(twnMove);
        twnMove = transform.DOMove(destination, durationSquidMove + Random.Range(-0.5f, 0.5f)).SetEase(Ease.InOutQuad).OnComplete(() =>
        {
            // Invoke ignores tween timeScale, so the pause is divided by moveSpdMult; with a
            // multiplier of 2 it is halved.
            Invoke("DoSquidMove", durationBetweentSquidMove * (1f / moveSpdMult));
        });
        twnMove.timeScale = moveSpdMult;
    }

    /// <summary>
    /// Swapped 2 GameObject
    /// </summary>
    public void Swapped()
    {
        // Clears this enemy's busy flag, then schedules the next swap attempt after nextSwad
        // seconds.
        swapping = false;
        Invoke("Swapping", nextSwad);
    }
    public void Swapping()
    {
        swapping = true;
        Transform parent = gameObject.transform.parent;
        EnemyFly target = new EnemyFly();
        int i = 0;
        // With fewer than 2 siblings, the method returns without scheduling another attempt.
        if (parent.GetChildCount() < 2 && gameObject.activeInHierarchy)
            return;
        for (; i < parent.GetChildCount(); i++)
        {
            // This makes at most one random draw per child, so if no eligible partner turns up,
            // target is left null and the swap is tried again after nextSwad.
            int index = Random.Range(0, parent.GetChildCount());
            target = parent.GetChild(index).GetComponent<EnemyFly>();
            // A partner must have EnemyFly, not be a swapper itself, not be mid-swap and not be
            // the last index used.
            if (target != null && !target.isSwapped && index != lastIndexSwapped && !target.swapping)
            {
                target.swapping = true;
                lastIndexSwapped = index;
                // Pushes i past the end so the loop stops on the first eligible partner.
                i = parent.GetChildCount();
            }
            else
                target = null;
        }
        if (target != null && gameObject.activeInHierarchy)
        {
            Vector3 partnerPos = target.gameObject.transform.localPosition;
            float dist = Vector3.Distance(partnerPos, transform.localPosition);
            // Any distance over 1.5 counts as 2, so the jump lasts dist / 1.1 seconds: 1.0 gives
            // about 0.91 s and anything over 1.5 gives about 1.82 s. Both enemies use the same
            // duration and land together.
            if (dist > 1.5f)
            {
                dist = 2;
            }
            Vector3 ownPos = transform.localPosition;

            MGUtils.KillTween(twnMove);
            twnMove = transform.DOLocalJump(partnerPos, 1, 1, dist / 1.1f).SetEase(Ease.OutSine).OnComplete(Swapped);
            twnMove.timeScale = moveSpdMult;

            if (target != null)
                target.OpSwapping(ownPos, dist);
        }
        else
        {
            Swapped();
        }
    }
    public void OpSwapping(Vector3 targetPos, float dist)
    {
        MGUtils.KillTween(twnMove);
        // The partner only clears its busy flag on landing; this enemy's Swapped call schedules
        // the next attempt.
        twnMove = transform.DOLocalJump(targetPos, 1, 1, dist / 1.1f).SetEase(Ease.OutSine).OnComplete(() => { swapping = false; });
        twnMove.timeScale = moveSpdMult;
    }
    void EndMoveAroundChar()
    {
        // Restarts from y = 10 in world space, then slides back to the saved local position over 1
        // s.
        transform.position = new Vector3(transform.position.x, 10, 0);
        transform.rotation = Quaternion.identity;
        MGUtils.KillTween(twnMove);
        twnMove = transform.DOLocalMove(localPos, 1f);
        twnMove.timeScale = moveSpdMult;
        if (isLoopMoveAroud)
        {
            Invoke("MoveAroundChar", delayNextMoveAround);
        }
    }
    void MoveAroundChar()
    {
        // Saves the return point, then Update takes over the movement.
        localPos = transform.localPosition;
        moveAroudChar = true;
    }

    void MoveToChar()
    {
        PlayerController player = PlayerController.Instance;
        if (player != null)
        {
            MGUtils.KillTween(twnMove);
            if (newType)
            {
                // newType hovers 3 units above the player, with y capped at 6.2 once it would
                // exceed 6.4, and x jittered by ±0.8.
                Vector3 targetPos = player.TransformPref.position;
                targetPos.y += 3;
                if (targetPos.y > 6.4f)
                {
                    targetPos.y = 6.2f;
                }
                targetPos.x += Random.Range(-0.8f, 0.8f);
                // The integer Random.Range(-1, 1) returns -1 or 0, so each leg lasts
                // durationMoveToChar or one second less. Each leg calls MoveToChar again, chasing
                // without end.
                twnMove = mTransform.DOMove(targetPos, durationMoveToChar + Random.Range(-1, 1)).SetEase(Ease.InOutQuad).OnComplete(MoveToChar);
            }
            else
            {
                twnMove = mTransform.DOMove(player.TransformPref.position, durationMoveToChar + Random.Range(-1, 1)).SetEase(Ease.Linear).OnComplete(MoveToChar);
            }
            twnMove.timeScale = moveSpdMult;
        }
        else
        {
            // Retries every 3 s until a player exists.
            Invoke("MoveToChar", 3);
        }
    }

    void Jump()
    {
        //check & block if pvp mode and wave not released jump
        bool isPvpBlock = false;
        // In PVP, the jump is skipped while the current wave does not allow moving to the player,
        // and no retry is scheduled.
        if (GameManager.Instance.GetGameMode() == GamePlayMode.PVP)
        {
            var pvpGameMng = (PvPGameManager)GameManager.Instance;
            int curWave = LevelManager.Instance.GetWave();
            if (!pvpGameMng.pvpDifficultyHandler.IsEnemyMoveToPlayerEnable(curWave))
            {
                isPvpBlock = true;
            }
        }

        if (!isPvpBlock)
        {
            // Saved so EndJump can return the enemy here.
            localPos = mTransform.localPosition;
            PlayerController playerFly = PlayerController.Instance;
            if (playerFly != null)
            {
                MGUtils.KillTween(twnMove);
                // Duration is durationHit × (1 + speedEnemySlow) − 0.2 × difficulty × durationHit.
                // For example, durationHit 2, slow 0.1 and difficulty 1 give 2.2 − 0.4 = 1.8 s.
                // The jump height is the enemy's world y + 1.
                twnMove = mTransform.DOJump(playerFly.TransformPref.position, mTransform.position.y + 1, 1,
                    durationHit * speedEnemySlow + durationHit - (GameManager.difficultLevelCampaign * 2 / 10f * durationHit)).SetEase(Ease.OutSine).OnComplete(EndJump);
                twnMove.timeScale = moveSpdMult;
            }
        }
    }

    public void Stun(float delay)
    {
        if (checkStun) return;
        // Pauses every tween on this transform; Invoke timers keep running.
        mTransform.DOPause();
        checkStun = true;
        Invoke("CancelStun", delay);
    }

    public void CancelStun()
    {
        mTransform.DOPlay();
        checkStun = false;
    }

    public void BeFrozen(float delay)
    {
        // Ignored while already frozen, or while the enemy is lucky or doing a tele attack.
        if (enemy.checkFrozen || enemy.isLucky || enemy.isTeleAttack)
        {
            return;
        }
        if (enemy.slowedDuration > 0)
        {
            enemy.RemoveSlowed();
        }
        PoolUtils.Spawn("EffHitBull8Skin1", mTransform.position + Vector3.up / 2, Quaternion.identity);
        // Fire is switched off while frozen and remembered in isHaveFire for CancelFrozen.
        if (enemy.isFire)
        {
            isHaveFire = true;
            enemy.isFire = false;
        }
        // A boss pauses its boss-movement transform instead, and shows no frozen visual.
        if (enemy.boss)
        {
            enemy.bossMove.mTransform.DOPause();
        }
        else
        {
            mTransform.DOPause();
            enemy.ShowFrozen();
        }

        enemy.checkFrozen = true;
        Invoke("CancelFrozen", delay);
    }

    public void CancelFrozen()
    {
        // Returns early when the enemy is inactive, so nothing below runs.
        if (!enemy.gameObject.activeInHierarchy)
        {
            return;
        }
        mTransform.DOPlay();
        PoolUtils.Spawn("EffHitBull7", mTransform.position, Quaternion.identity);
        if (isHaveFire)
        {
            enemy.isFire = true;
            enemy.ActiveFire();
        }
        if (enemy.boss)
        {
            enemy.bossMove.mTransform.DOPlay();
        }
        else
        {
            enemy.frozenObj.SetActive(false);
            enemy.StartAnim();
        }

        enemy.checkFrozen = false;
    }

    void EndJump()
    {
        MGUtils.KillTween(twnMove);
        // Returns to the position saved in Jump over 1 s, then EndMoveLocal re-arms the next jump.
        twnMove = mTransform.DOLocalMove(localPos, 1).OnComplete(EndMoveLocal);
        twnMove.timeScale = moveSpdMult;

    }

    void EndMoveLocal()
    {
        // With jumpToChar and flyEndless both set, both can schedule a Jump.
        if (jumpToChar)
        {
            Invoke("Jump", delayJump);
        }
        if (hitTofly)
        {
            checkHit = true;
        }
        if (flyEndless > 0)
        {
            Invoke("Jump", delayFlyEndless);
        }
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.CompareTag("bull"))
        {
            BulletController bull = collider.gameObject.GetComponent<BulletController>();
            // An armed enemy jumps once per arming, whatever bullet hit it.
            if (checkHit)
            {
                Jump();
                checkHit = false;
            }
            if (bull.GetTypeBullet() == 20 && startCheckStun)
            {
                // A type-20 bullet stuns for 1 s with skin 1, 1.5 s with skin 2, and 0.5 s
                // otherwise.
                int indexSkin = ItemManager.indexSkinSpaceship7;
                if (indexSkin == 1)
                {
                    Stun(1);
                }
                else if (indexSkin == 2)
                {
                    Stun(1.5f);
                }
                else
                {
                    Stun(0.5f);
                }
            }
            else if (bull.GetTypeBullet() == 200)
            {
                if (enemy.boss)
                {
                    // A type-200 bullet freezes a boss for 2 s and any other enemy for 3 s.
                    BeFrozen(2);
                }
                else
                {
                    BeFrozen(3);
                }
            }
        }
    }

    public void TakeDmg()
    {
        // Same hit-to-jump reaction as a bullet, for damage that does not come through a collider.
        if (!checkHit) return;

        Jump();
        checkHit = false;
    }
}
