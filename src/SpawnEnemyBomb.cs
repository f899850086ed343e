/*
 * Runs a coroutine that restarts itself: after a random delay it spawns a pooled enemy bomb at a
 * random x, at the spawner's height. It starts only for a special skin or level 144, and
 * StopAction ends it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnEnemyBomb : MonoBehaviour
{

	public static SpawnEnemyBomb instance;

	Vector3 posSpawn;

	Transform mTransform;

	float randomTime;
	WaitForSeconds waitTime;

	float randomPosX;

	private void Awake()
	{
		instance = this;
		mTransform = gameObject.transform;
	}

	private void Start()
	{
		StartAction();
	}

	public void StopAction()
	{
		StopAllCoroutines();
	}

	public void StartAction()
	{
		if (ItemManager.isSpecialSkin || GameManager.levelScene == 144) StartCoroutine(WaitSpawnBomb());
	}

	IEnumerator WaitSpawnBomb()
	{
		randomTime = Random.Range(0f, 9f);
		waitTime = new WaitForSeconds(randomTime);

		randomPosX = Random.Range(-3.2f, 3.2f);
		posSpawn.Set(randomPosX, mTransform.position.y, 0);

		yield return waitTime;

		var enemyBomb = PoolUtils.Spawn<Enemy>("EnemyBomb", posSpawn, Quaternion.identity);

		// Each pass starts the next one, so the loop runs until StopAction. Every StartAction call
		// that passes the check adds another loop.
		StartCoroutine(WaitSpawnBomb());
	}
}
