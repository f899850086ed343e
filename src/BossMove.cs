/*
 * Drives a boss's movement with DOTween tweens that chain into each other through OnComplete
 * callbacks, keeping the running tween in currentMove so its timeScale can be changed later. Start
 * first eases the boss onto startPoint. It then begins either an endless horizontal sweep (a
 * square loop when miniboss is set) or, with NewBossMove, random hops between waypoints cached by
 * InitWaypoints. moveDurMult scales every tween duration, and moveSpdMult is applied as timeScale
 * to each new tween.
 */
using DG.Tweening;
using UnityEngine;
using System;
using System.Collections.Generic;

public class BossMove : MonoBehaviour
{
    public Transform startPoint;
    public float speed;
    public float coutMove;
    /// <summary>
    /// Right and left sweep limits, startPoint.x plus and minus coutMove; they are set only on the
    /// non-NewBossMove path.
    /// </summary>
    float x1, x2;
    public bool miniboss;
    public bool NewBossMove = false;
    /// <summary>
    /// Position captured each time Move runs for a miniboss; the square loop's corners are measured
    /// from it.
    /// </summary>
    float after_x, after_y;

    public int CountPoint;
    /// <summary>
    /// Index of the previous hop, so NewMove never picks the same waypoint twice in a row; starting
    /// at 0 means the first hop after creation skips index 0.
    /// </summary>
    public int BeforePoint = 0;
    public int CurrrentPoint = 0;
    public List<Transform> listtranform = new List<Transform>();

    public Transform mTransform;
    public Vector3 moveOffset; // dùng để offset tọa độ target move tới

    public float moveSpdMult = 1;
    public float moveDurMult = 1;
    public Tweener currentMove;

    /// <summary>
    /// World positions copied from listtranform when InitWaypoints runs; later movement of those
    /// transforms is not followed.
    /// </summary>
    private List<Vector3> listvector = new List<Vector3>();

    protected virtual void OnEnable ()
    {
        InitWaypoints ();
        // OnEnable runs before Start, so mTransform is assigned before Start builds its first
        // tween.
        mTransform = transform;

    }

    public void InitWaypoints ()
    {
        // Re-enabling resets the index and re-captures the waypoint positions.
        CurrrentPoint = 0;
        CountPoint = listtranform.Count;

        listvector = new List<Vector3> ();
        for (int i = 0; i < CountPoint; i++) {
            listvector.Add (listtranform [i].position);
        }
    }

    protected virtual void Start ()
    {
        // Without a startPoint no tween is created, so the boss stays still and currentMove stays
        // null.
        if (startPoint == null)
            return;
        // speed is the entrance duration in seconds; for example speed 3 with moveDurMult 2 gives
        // a 6 second entrance.
        if (speed == 0)
            speed = 3;

        if (!NewBossMove) {
            // For example, startPoint.x 0 and coutMove 2 give x1 = 2 and x2 = -2.
            x1 = startPoint.position.x + coutMove;
            x2 = startPoint.position.x - coutMove;
            currentMove = mTransform.DOMove (startPoint.position, speed * moveDurMult).SetEase (Ease.OutQuint).OnComplete (() => {
                Move ();
            });
        } else {
            currentMove = mTransform.DOMove (startPoint.position, speed * moveDurMult).SetEase (Ease.OutQuint).OnComplete (() => {
            
                OnCompleteMove ();
            });
        }
        // timeScale multiplies playback rate, so moveSpdMult 2 halves the real time of the tween.
        currentMove.timeScale = moveSpdMult;
    }

    void NewMove ()
    {  // hàm random vị trí di chuyển
        do {
            CurrrentPoint = UnityEngine.Random.Range (0, CountPoint);
        } while (CurrrentPoint == BeforePoint);
        BeforePoint = CurrrentPoint;

        // Each hop lasts 2 * moveDurMult seconds, and its completion calls OnCompleteMove, which
        // picks the next hop, so hopping continues until the tween is killed.
        currentMove = mTransform.DOMove (listvector [CurrrentPoint] + moveOffset, 2 * moveDurMult).SetEase (Ease.OutCubic).OnComplete (() => {
      
            OnCompleteMove ();
        });
        currentMove.timeScale = moveSpdMult;
    }

    /// <summary>
    /// Virtual so subclasses can change what happens between hops; the base version just starts the
    /// next hop.
    /// </summary>
    public virtual void OnCompleteMove ()
    {
        NewMove ();
    }

    protected void Move ()
    {
        if (miniboss) {
            after_x = mTransform.position.x;
            after_y = mTransform.position.y;
            move2_1 ();
        } else {
            // The first leg covers coutMove in 3 seconds; later full legs cover 2 * coutMove in 6
            // seconds, so the linear speed matches. After this leg Move2 and Move3 ping-pong
            // forever.
            currentMove = mTransform.DOMoveX (x1 + moveOffset.x, 3 * moveDurMult).SetEase (Ease.Linear).OnComplete (() => {
          
                Move2 ();
            });
            currentMove.timeScale = moveSpdMult;
        }
    }

    void Move2 ()
    {
        currentMove = mTransform.DOMoveX (x2 + moveOffset.x, 6 * moveDurMult).SetEase (Ease.Linear).OnComplete (() => {
      
            Move3 ();
        });
        currentMove.timeScale = moveSpdMult;
    }

    void Move3 ()
    {
        currentMove = mTransform.DOMoveX (x1 + moveOffset.x, 6 * moveDurMult).SetEase (Ease.Linear).OnComplete (() => {

            Move2 ();
        });
        currentMove.timeScale = moveSpdMult;
    }

    /// <summary>
    /// With zero offset, starting at (0,0), the loop visits (1,0), (1,1), (0,1) and (0,0) at 1.5
    /// seconds per side. move2_4 then calls Move, which re-reads the position for the next lap.
    /// </summary>
    void move2_1 ()
    {
        currentMove = mTransform.DOMoveX (after_x + 1 + moveOffset.x, 1.5f * moveDurMult).SetEase (Ease.Linear).OnComplete (move2_2);
        currentMove.timeScale = moveSpdMult;
    }

    void move2_2 ()
    {
        currentMove = mTransform.DOMoveY (after_y + 1 + moveOffset.y, 1.5f * moveDurMult).SetEase (Ease.Linear).OnComplete (move2_3);
        currentMove.timeScale = moveSpdMult;
    }

    void move2_3 ()
    {
        currentMove = mTransform.DOMoveX (after_x + moveOffset.x, 1.5f * moveDurMult).SetEase (Ease.Linear).OnComplete (move2_4);
        currentMove.timeScale = moveSpdMult;
    }

    void move2_4 ()
    {  
        currentMove = mTransform.DOMoveY (after_y + moveOffset.y, 1.5f * moveDurMult).SetEase (Ease.Linear).OnComplete (Move);
        currentMove.timeScale = moveSpdMult;
    }

    // hỗ trợ bossmove
    // modify tốc độ di chuyển của boss sau khi Init boss, không được gọi trước OnCompleteMove lần đầu
    public void SetMoveSpeedMult (float spdMult = 1)
    {
        // Stored so that later tweens pick up the new multiplier, and also applied to the tween
        // already running.
        moveSpdMult = spdMult;
        if (currentMove != null)
            currentMove.timeScale = spdMult;
    }
}
