/*
 * Runs a pong mini-game against the boss. Awake sets the static instance and creates the ball from
 * prefabBall if none is registered. StartGame resets and throws the ball, tweens boss and player
 * to opposite ends, starts MGBossMovePong and shields, and locks the player's vertical movement.
 * It delays player and ball colliders so nothing hits during setup. StopGame undoes these steps.
 * isGameStarted makes repeated calls to either method do nothing. Three serializable array
 * wrappers follow.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
public class MGPongGame : MonoBehaviour
{
    public UnityEvent onStopGame;
    public MGBossController mgbc;
    public ParticleSystem psStartGame;
    public ParticleSystem psScore;
    public Animator gameFieldAnim;
    public GameObject prefabBall;
    //This is offset for the player ship.
    public float playerOffsetY = 5f;
    public static MGPongGame instance;
    public bool isGameStarted;
    private float startAngleOffset = 30f;

    private Tween twnScaleEnemy;
    private Tween twnStartPosEnemy;
    private Tween twnStartPosPlayer;
    public float startDelay = 2f;
    private void Awake()
    {
        // Set with no check, so the last MGPongGame to wake becomes the instance.
        instance = this;
        if (MGPongBall.instance == null)
        {
            GameObject go = Instantiate(prefabBall);
            MGAttachExistance mgex = gameObject.AddComponent<MGAttachExistance>();
            mgex.target = go;
            mgex.enable = false;
        }
    }
    //This is for public call.
    public void StartGame()
    {
        if (isGameStarted) return;
        isGameStarted = true;
        if (mgbc != null) mgbc.anim.SetBool("isPlayingPong", true);
        MGPongBall.instance.transform.position = Vector3.zero;
        //Randomize the ball initial throw off.
        bool enemyFirst = false;
        // The random angle lies within ±30 degrees and is passed through MGUtils.FullAngleTo360
        // before the throw.
        float throwAngle = enemyFirst ? 180 + Random.Range(-startAngleOffset, startAngleOffset) : MGUtils.FullAngleTo360(Random.Range(-startAngleOffset, startAngleOffset));
        MGPongBall.instance.gameObject.SetActive(true);
        MGPongBall.instance.StartMoving(throwAngle, startDelay);

        //Enemy related setups.
        if (mgbc != null && mgbc.mgBossMovePong != null)
        {
            MGUtils.KillTween(twnStartPosEnemy);
            // The boss moves in half of startDelay, so it is in place before the ball's collider
            // turns on.
            twnStartPosEnemy = mgbc.transform.DOMove(new Vector3(0, mgbc.mgBossMovePong.bossOffsetY), startDelay * 0.5f);
            if (mgbc.pongScaleT != null)
            {
                // The running scale tween is killed so two tweens don't fight over the scale.
                if (twnScaleEnemy != null && twnScaleEnemy.IsActive()) twnScaleEnemy.Kill();
                twnScaleEnemy = mgbc.pongScaleT.DOScale(mgbc.pongScale, 0.5f);
            }
            mgbc.mgBossMovePong.Play();
            mgbc.EngageShield(true);
        }
        //Player related setups.
        PlayerController.Instance.GetComponent<Collider2D>().enabled = false;
        PlayerController.Instance.canMove = false;
        MGUtils.KillTween(twnStartPosPlayer);
        twnStartPosPlayer = PlayerController.Instance.transform.DOMove(new Vector3(0, -playerOffsetY), startDelay * 0.5f).OnComplete(() =>
        {
            PlayerController.Instance.canMove = true;
            StartCoroutine(DelayEnablePlayerCol());
        });
        PlayerController.Instance.canMoveY = false;
        if (PlayerController.Instance.frontShield != null)
        {
            PlayerController.Instance.frontShield.Engage(true);
        }
        if (psStartGame != null) psStartGame.Play(true);
        if (gameFieldAnim != null) gameFieldAnim.Play("Show");

        MGPongBall.instance.col.enabled = false;
        StartCoroutine(DelayEnableBallCol());
    }
    //Delay these to prevent instant engage upon gamestart
    private System.Collections.IEnumerator DelayEnablePlayerCol()
    {
        yield return new WaitForSeconds(startDelay * 0.5f);
        PlayerController.Instance.GetComponent<Collider2D>().enabled = true;
    }
    private System.Collections.IEnumerator DelayEnableBallCol()
    {
        yield return new WaitForSeconds(startDelay);
        MGPongBall.instance.col.enabled = true;
    }
    //This is for public call.
    public void StopGame()
    {
        if (!isGameStarted) return;
        isGameStarted = false;
        // Listeners run before any teardown, while the ball and boss are still in game state.
        if (onStopGame != null) onStopGame.Invoke();
        if (mgbc != null && mgbc.mgBossMovePong != null)
        {
            mgbc.mgBossMovePong.Stop();
            mgbc.EngageShield(false);
            if (mgbc.pongScaleT != null)
            {
                if (twnScaleEnemy != null && twnScaleEnemy.IsActive()) twnScaleEnemy.Kill();
                // Springs the boss back to normal scale with an elastic overshoot.
                twnScaleEnemy = mgbc.pongScaleT.DOScale(1, 0.5f).SetEase(Ease.OutElastic);
            }
        }

        // The ball is stopped before being deactivated, so it is left not moving.
        MGPongBall.instance.StopMoving();
        MGPongBall.instance.gameObject.SetActive(false);

        PlayerController.Instance.canMoveY = true;
        if (PlayerController.Instance.frontShield != null)
        {
            PlayerController.Instance.frontShield.Engage(false);
        }
        if (mgbc != null) mgbc.anim.SetBool("isPlayingPong", false);

        if (psScore != null) psScore.Play(true);
        if (gameFieldAnim != null) gameFieldAnim.Play("Hide");
    }
}
/// <summary>
/// Wrapping an array in a serializable class lets Unity serialize arrays of arrays, which it cannot
/// do directly.
/// </summary>
[System.Serializable]
public class MGArrayInt
{
    public int[] array;
}
[System.Serializable]
public class MGArrayFloat
{
    public float[] array;
}
[System.Serializable]
public class MGArrayBool
{
    public bool[] array;
}
