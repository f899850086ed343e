/*
 * Extends BossMove with chasing and jumping. Chasing ramps a speed with a tween, and Update slides
 * the boss along -up. When a move completes, OnCompleteMove either continues waypoint movement or
 * rolls a per-phase jump chance. Moves and jumps that can't run yet are queued and retried from
 * Update. A jump returns to the pre-jump position before base movement resumes.
 */
using DG.Tweening;
using UnityEngine;

public class MGBossMove : BossMove
{
	[HideInInspector]
	public bool isChasingPlayer;

	public MGWaypointList[] waypointLists;

	public BossMinimove miniMove;

	public Transform oriPoint;

	public MGBossController owner;

	public GameObject debugObj;

	public float chaseSpeed = 1f;

	public int minMainToJump = 1;

	public bool hasJumpPre;

	public float jumpDuration = 1f;

	public float safeJumpOffsetToEdge = -2f;

	private Vector3 preJumpPos;

	private Vector3 bottomVector;

	private Tween twnChaseAcce;

	private Sequence seqJump;

	private float _chaseSpeed = 1f;

	private float jumpDistance = 4f;

	private float chaseAcceTime = 0.5f;

	private bool isJumpQueued;

	private bool isMoveEnabled = true;

	private bool isMoveQueued;

	public void SwitchWaypointList(int index)
	{
		listtranform = waypointLists[index].waypoints;
		InitWaypoints();
	}

	public void StartChasing()
	{
		if (!isChasingPlayer)
		{
			if (currentMove != null && currentMove.IsActive())
			{
				currentMove.Kill();
			}
			isChasingPlayer = true;
			if (twnChaseAcce != null && twnChaseAcce.IsActive())
			{
				twnChaseAcce.Kill();
			}
			// Speed restarts at zero and rises to chaseSpeed over chaseAcceTime. The tween's
			// timeScale is moveSpdMult, so with a multiplier of 2 the 0.5 s ramp takes 0.25 s.
			_chaseSpeed = 0f;
			twnChaseAcce = DOTween.To(() => _chaseSpeed, delegate(float x)
			{
				_chaseSpeed = x;
			}, chaseSpeed, chaseAcceTime);
			twnChaseAcce.timeScale = moveSpdMult;
		}
	}

	public void StopChasing()
	{
		if (!isChasingPlayer)
		{
			return;
		}
		if (twnChaseAcce != null && twnChaseAcce.IsActive())
		{
			twnChaseAcce.Kill();
		}
		twnChaseAcce = DOTween.To(() => _chaseSpeed, delegate(float x)
		{
			_chaseSpeed = x;
		}, 0f, chaseAcceTime).OnComplete(delegate
		{
			// isChasingPlayer stays true during deceleration, so Update keeps moving at the
			// shrinking speed. Waypoint movement resumes only if no move tween is active.
			isChasingPlayer = false;
			if (currentMove == null || !currentMove.IsActive())
			{
				OnCompleteMove();
			}
		});
		twnChaseAcce.timeScale = moveSpdMult;
	}

	private void Update()
	{
		// Queued work is retried every frame until OnCompleteMove clears the flag.
		if (isJumpQueued || isMoveQueued)
		{
			OnCompleteMove();
		}
		if (isChasingPlayer)
		{
			mTransform.position -= mTransform.up * Time.deltaTime * _chaseSpeed * moveSpdMult;
		}
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		bottomVector = new Vector3(1f, -6.4f);
	}

	public override void OnCompleteMove()
	{
		try
		{
			// Phases beyond the jumpRate array get chance 0, e.g. two rates and phase 2 mean no
			// jumps.
			float jumpChance = ((owner.jumpRate.Length >= owner.currentPhase + 1) ? owner.jumpRate[owner.currentPhase] : 0f);
			if (isMoveQueued || !(isJumpQueued || (PlayerController.Instance && PlayerController.Instance.transform.position.y < mTransform.position.y - 1f && owner.transform.localRotation.eulerAngles.z > -30f && owner.transform.localRotation.eulerAngles.z < 30f && jumpChance >= Random.value)))
			{
				// While moving is disabled or the beam is in use, the move is deferred instead of
				// started.
				if (!isMoveEnabled || owner.isUsingBeam)
				{
					isMoveQueued = true;
					return;
				}
				isMoveQueued = false;
				base.OnCompleteMove();
			}
			else if (!owner.currentClipName.Contains("_S0") || owner.mainShotCount < minMainToJump)
			{
				isJumpQueued = true;
			}
			else
			{
				Jump();
			}
		}
		catch (System.Exception exception)
		{
			Debug.LogError(exception);
		}
	}

	public void Jump()
	{
		if (hasJumpPre)
		{
			owner.anim.Play("P" + owner.currentPhase + "_JumpPre");
		}
		else
		{
			ActualJump();
		}
	}

	public void ActualJump()
	{
		isJumpQueued = false;
		preJumpPos = mTransform.localPosition;
		PlayerController instance = PlayerController.Instance;
		if (instance)
		{
			// The distance is from the boss to the cross product of its up vector with
			// bottomVector, minus safeJumpOffsetToEdge. With the default -2, this adds 2 units.
			float magnitude = (Vector3.Cross(transform.up, bottomVector) - transform.position).magnitude;
			jumpDistance = magnitude - safeJumpOffsetToEdge;
			if (seqJump != null && seqJump.IsActive())
			{
				seqJump.Kill();
			}
			seqJump = mTransform.DOJump(transform.position - transform.up * jumpDistance, transform.position.y + 1f, 1, jumpDuration).SetEase(Ease.OutSine).OnComplete(EndJump);
			seqJump.timeScale = moveSpdMult;
			owner.anim.Play("P" + owner.currentPhase + "_Jump");
		}
	}

	private void EndJump()
	{
		// After landing, the boss tweens back to its pre-jump local position over 1 s, then
		// resumes base movement.
		currentMove = mTransform.DOLocalMove(preJumpPos, 1f).OnComplete(OnCompleteJump);
		currentMove.timeScale = moveSpdMult;
	}

	private void OnCompleteJump()
	{
		base.OnCompleteMove();
	}

	public void ReturnToStart()
	{
		StopMoving(false);
		CurrrentPoint = 0;
		currentMove = mTransform.DOMove(oriPoint.position, speed * moveDurMult).SetEase(Ease.OutQuint).OnComplete(OnComplete_ReturnToStart);
		currentMove.timeScale = moveSpdMult;
	}

	public void OnComplete_ReturnToStart()
	{
		OnCompleteMove();
	}

	public void StopMoving(bool complete = true)
	{
		if (isMoving)
		{
			currentMove.Kill();
			currentMove = null;
			if (complete)
			{
				OnCompleteMove();
			}
		}
	}

	public void ResumeMoving()
	{
		if (!NewBossMove)
		{
			Move();
		}
	}

	/// <summary>
	/// True only when a move tween exists and is playing, so StopMoving ignores paused or finished
	/// moves.
	/// </summary>
	public bool isMoving => currentMove != null && currentMove.IsPlaying();

	public void KeepStraight(bool isOn)
	{
		if (miniMove)
		{
			miniMove.keepStraight = isOn;
		}
	}
}
