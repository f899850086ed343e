using UnityEngine;

/// <summary>
/// A wall falling from the top of the screen, its gap at a random x, after 1 to 3 seconds.
/// </summary>
public class TrapWallArena : MonoBehaviour
{
    public void Active()
    {
        StartCoroutine(WaitSpawn());
    }

    System.Collections.IEnumerator WaitSpawn()
    {
        Vector3 pos = new Vector3(Random.Range(-2f, 2f), 7f, 0);
        yield return new WaitForSeconds(Random.Range(1f, 3f));
        BulletController.SpawnImpact("WallArena", pos, Quaternion.identity);
    }
}
