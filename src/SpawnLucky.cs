/*
 * Runs only in campaign levels from 30 on, in endless play or in tournaments. It waits 50 to 199
 * seconds and then spawns a lucky enemy with a 5% chance, stopping for good once seven have been
 * collected.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnLucky : MonoBehaviour
{
	int random;
	int randomTime;
	Transform mTrans;

	private const int MAX_ITEM = 7;

	// Start is called before the first frame update
	void Start()
	{
		mTrans = gameObject.transform;
		if ((GameManager.levelScene >= 30 && GameManager.Instance.isCampaign) || GameManager.Instance.endless || GameManager.Instance.isTournament)
			StartCoroutine(WaitSpawn());
	}

	IEnumerator WaitSpawn()
	{
		// This waits a single frame only; it does not wait until the state changes.
		if (GameManager.state == GAMESTATE.GAMEPLAY.NONE) yield return null;
		if (Singleton<ItemManager>.Instance.GetCollectLucky() >= MAX_ITEM)
		{
			yield return null;
			yield break;
		}
		randomTime = Random.Range(50, 200);
		yield return new WaitForSeconds(randomTime);

		if (UIGameplay.instance.dialogSaveMe.activeInHierarchy) StartCoroutine(WaitSpawn());
		else
		{
			random = Random.Range(0, 100);
			// Random.Range(0, 100) gives 0 to 99, so five of those hundred values spawn.
			if (random < 5)
			{
				PoolUtils.Spawn("EnemyLucky", mTrans.position, mTrans.rotation);
				Singleton<ItemManager>.Instance.SetCollectLucky(1);
			}
			StartCoroutine(WaitSpawn());
		}
	}

}
