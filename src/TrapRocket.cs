using UnityEngine;

/// <summary>
/// Rockets dive from the top of the screen: 2 to 4, each from its own x after 1 to 3 seconds.
/// </summary>
public class TrapRocket : MonoBehaviour
{
    public void Active()
    {
        int count = Random.Range(2, 5);
        for (int i = 0; i < count; i++)
            StartCoroutine(WaitSpawn());
    }

    System.Collections.IEnumerator WaitSpawn()
    {
        Vector3 pos = new Vector3(Random.Range(-3.5f, 3.5f), 7f, 0);
        yield return new WaitForSeconds(Random.Range(1f, 3f));
        BulletController.SpawnImpact("TrapRocket", pos, Quaternion.identity);
    }
}
