/*
 * Runs a chain-lightning bullet. Shoot halts the bullet's travel and starts a coroutine that jumps
 * to a new enemy every gapDur seconds, spawning a pooled hit effect and moving the bullet there.
 * When jumps run out or no target is found, it destroys the bullet through
 * BulletController.Destroy2. Each frame RefreshPoints redraws links from the player through the
 * latest targets, using LineRenderers created in Awake.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MGChainBullet : MonoBehaviour
{
	[Tooltip("LineRenderer for chaining effect.")]
	public LineRenderer lrChain;

	[Tooltip("ParticleSystem for impact effect. Must be in a separated prefab/gameobject so it can be instantiated.")]
	public ParticleSystem psHit;
	
	[Tooltip("AudioClip to be played on impact.")]
	public AudioClip acHit;

	public BulletController bulletController;
	Enemy currentTarget;
	List<LineRenderer> lrs;

	[Tooltip("Start shooting on enabled.")]
	public bool shootOnEnable = true;
	
	[Tooltip("Maxmimum number of targets the chain is maintained on at the same time.")]
	public int maxLength = 3;
	
	[Tooltip("Maxmimum number of targets this can jump to. -1 means infinite.")]
	public int maxJumps = 7;
	/// <summary>
	/// Counts down from maxJumps; a value equal to maxJumps marks the first jump.
	/// </summary>
	int curJumps = -1;
	
	[Tooltip("Actual travel or not.")]
	public bool isTeleport = true;
	
	[Tooltip("Amount of time to travel from a target to another.")]
	public float gapDur = 0.05f;

	[Tooltip("Search range for next target. -1 means infinite.")]
	public float chainRange = -1;

	[Tooltip("Speed of links' texture flow animation.")]
	public float linkAnimSpeed = 5;
	
	List<Enemy> enemies = new List<Enemy>();
	List<Vector3> points = new List<Vector3>();
	void OnEnable()
	{
		if (shootOnEnable) 
		{
			Shoot();
		}
	}
	
	void Awake()
	{
		if (maxLength > 0)
		{
			lrs = new List<LineRenderer>();
			// maxLength points make maxLength - 1 segments, so 3 gives 2 link renderers. These are
			// copies of lrChain placed under the same parent.
			for(int i = 0; i < maxLength-1; i++)
			{
				LineRenderer lr = Instantiate(lrChain.gameObject).GetComponent<LineRenderer>();
				lrs.Add(lr);
				lr.transform.SetParent(lrChain.transform.parent);
			}
		}
	}
	
	// calling to shoot
	public void Shoot() 
	{
		if (!enabled)
			return;
		// Stopping any earlier coroutine keeps two jump loops from running at once.
		StopAllCoroutines();
		if (lrChain != null)
			lrChain.SetPositions(new Vector3[]{transform.position, transform.position});
		enemies.Clear();
		curJumps = maxJumps;
		StartCoroutine(MainLoop());
		// The bullet stops travelling; from here it moves only by jumping onto targets.
		bulletController.speed = 0;
	}

	IEnumerator MainLoop()
	{
		if (Jump())
		{
			yield return new WaitForSeconds(gapDur);
			// Each coroutine waits gapDur and then starts a fresh one for the next jump instead of
			// looping.
			StartCoroutine(MainLoop());
		}
		else
		{
            bulletController.Destroy2 (false);
		}
	}
	
	void Update()
	{
		RefreshPoints();
	}

	// refresh target
	public void RefreshPoints()
	{
		if (lrChain == null) return;
		points.Clear();
		// The player's position is always the first point, followed by the surviving targets in
		// the order they were hit.
		points.Add(PlayerController.Instance.transform.position);
		foreach (Enemy e in enemies)
		{
            if (e != null)
                points.Add(e.transform.position);
		}
		// Trimming from the front keeps the newest points; for example, the player plus 4 enemies
		// with maxLength 3 keeps only the last 3 enemies and drops the player.
		if (points.Count > maxLength)
			points.RemoveRange(0, points.Count - maxLength);
		float scale;
		for(int i = 0; i < maxLength - 1; i++)
		{
			if (i < points.Count - 1)
			{
				lrs[i].enabled = true;
				lrs[i].SetPosition(0, points[i]);
				lrs[i].SetPosition(1, points[i+1]);
				// The texture repeats once per textureLengthScale units, so a 6-unit link gets a
				// scale of 3; shifting the offset each frame animates the flow.
				scale = (points[i] - points[i+1]).magnitude;
				lrs[i].material.mainTextureScale = new Vector2(scale/textureLengthScale, 1);
				lrs[i].material.mainTextureOffset -= new Vector2(Time.deltaTime * linkAnimSpeed, 0);
			}
			else if (lrs[i].enabled)
                lrs [i].enabled = false;
		}
	}

	float textureLengthScale = 2;
	
	
	bool Jump()
	{
		// With maxJumps 0 or less this check is skipped and jumping is unlimited; with maxJumps 7,
		// curJumps runs from 7 down to 1, allowing 7 jumps.
		if (maxJumps > 0 && curJumps <= 0)// jump
			return false;

		if (curJumps == maxJumps) 	
		{  // nếu bắn ra lần đầu thì
			// The first jump uses unlimited range and the closest enemy; later jumps pick at
			// random within chainRange. Both calls receive the list of enemies already hit.
			currentTarget = GameManager.Instance.GetClosestEnemyInRange(transform.position, -1, enemies);// tìm con enemy gần nhất bắn vô
            if (currentTarget != null && PlayerController.Instance.psEBomb_Fire != null) {
                PlayerController.Instance.psEBomb_Fire.Play (true);
            }
                
		} 
		else
		{
			currentTarget = GameManager.Instance.GetRandomEnemyInRange(transform.position, chainRange, enemies);	// nếu đã bắn thì
		}// tìm tiếp
		if (currentTarget == null)
		{
			return false;
		}
		enemies.Add(currentTarget);

		// When isTeleport is false, the target is recorded and counted but no effect plays and the
		// bullet stays put.
		if (isTeleport)
		{
			RefreshPoints();
			MGChainBullet_Hit hit = PoolUtils.Spawn<MGChainBullet_Hit>("PSChainHit", currentTarget.transform.position, default(Quaternion), null);
			hit.target = currentTarget.transform;

			hit.transform.position = currentTarget.transform.position;
			hit.ps.Play();
			// Moving onto the target makes the next search start from there.
			transform.position = currentTarget.transform.position;
			if (acHit != null)
				SoundManager.instance.PlaySoundFx(acHit);
		}
		curJumps--;
		return true;
	}
}
