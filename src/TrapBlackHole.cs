/*
 * Activating starts two to four separate coroutines. Each waits 1 to 3 seconds and then spawns a
 * black hole impact at a random point in the lower play area.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrapBlackHole : MonoBehaviour
{
    float randomTime = 0;

    public void Active()
    {
        // The integer Random.Range excludes its upper bound, so count is 2, 3 or 4.
        int count = Random.Range(2, 5);
        for (int i = 0; i < count; i++)
        {
            StartCoroutine(WaitSpawn(i));
        }
    }
    System.Collections.IEnumerator WaitSpawn(int index)
    {
        randomTime = Random.Range(1f, 3f);

        Vector3 posRandom = new Vector3(Random.Range(-3.5f, 3.5f), Random.Range(-6f, -2f), 0);

        yield return new WaitForSeconds(randomTime);

        BulletController.SpawnImpact("BlackHole", posRandom, Quaternion.identity);

    }
}
