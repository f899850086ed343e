/*
 * Plays a firing recoil for a boss part. Guards first check that the part, the game state and the
 * shot are active. It then plays the fire animation, tweens the target (and an optional
 * sub-target) between two local positions, and tells the owner which shot fired. When the main
 * tween completes while looping, _Play runs again, so firing repeats once per tween duration.
 */
using DG.Tweening;
using UnityEngine;

public class MGAnimFire : MGAnimBase
{
	[Header("ANIMATOR")]
	public Animator anim;

	public MGSimpleAnimGroup animGroup;

	[Tooltip("Remember to edit this to match your anim id. Example: P0_S1")]
	public string animId;

	public string animOutPostfix = "_Out";

	public string animFirePostfix = "_Fire";

	[Header("TWEEN")]
	public Vector3 from;

	public Vector3 to;

	public float duration = 1f;

	public Transform targetSub;

	public Vector3 fromSub;

	public Vector3 toSub;

	public float shotDelayMult = 1f;

	public UbhBaseShot shot;

	public string shotPath;

	private Tweener twn;

	private Tweener twnSub;

	public bool isPlaying;

	protected override void _Play()
	{
		if (!target.gameObject.activeInHierarchy || !enabled || GameManager.state != GameManager.State.Playing || owner.owner.isJumping)
		{
			return;
		}
		if (shot)
		{
			if (!shot.gameObject.activeInHierarchy)
			{
				return;
			}
		}
		else if (!string.IsNullOrEmpty(shotPath) && !owner.GetShot(shotPath).gameObject.activeInHierarchy)
		{
			return;
		}
		base._Play();
		// Stop clears isPlaying, so the flag has to be set again after it.
		Stop(kill: true);
		isPlaying = true;
		Recoil();
		if (shot)
		{
			owner.OnFireShot(shot);
		}
		else if (!string.IsNullOrEmpty(shotPath))
		{
			owner.OnFirePath(shotPath);
		}
	}

	public void Recoil()
	{
		if (anim && !string.IsNullOrEmpty(animId))
		{
			anim.Play(animId + animFirePostfix, 0, 0f);
		}
		if (animGroup)
		{
			animGroup.Play(animId + animFirePostfix);
		}
		// Position tweening happens only when from and to differ; equal vectors give an
		// animation-only recoil.
		if (to != from)
		{
			target.localPosition = from;
			if (twn != null && twn.IsPlaying())
			{
				twn.Kill();
			}
			twn = DOTween.To(() => target.localPosition, delegate(Vector3 x)
			{
				target.localPosition = x;
			}, to, duration * shotDelayMult).OnComplete(OnCompleteTween);
			if (targetSub)
			{
				targetSub.localPosition = fromSub;
				if (twnSub != null && twnSub.IsPlaying())
				{
					twnSub.Kill();
				}
				twnSub = DOTween.To(() => targetSub.localPosition, delegate(Vector3 x)
				{
					targetSub.localPosition = x;
				}, toSub, duration * shotDelayMult);
			}
		}
	}

	private void OnCompleteTween()
	{
		if ((loop || _loops != 0) && isPlaying)
		{
			_Play();
		}
	}

	public override void Stop(bool kill = false)
	{
		base.Stop(kill: false);
		// The sub tween is killed only when the main tween was still playing.
		if (kill && twn != null && twn.IsPlaying())
		{
			twn.Kill();
			if (twnSub != null && twnSub.IsPlaying())
			{
				twnSub.Kill();
			}
		}
		isPlaying = false;
	}
}
