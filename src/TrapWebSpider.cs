using UnityEngine;

/// <summary>
/// Spider webs on the player's half of the screen: 1 or 2, each after 1 to 3 seconds.
/// </summary>
public class TrapWebSpider : MonoBehaviour
{
    public void Active()
    {
        int count = Random.Range(1, 3);
        for (int i = 0; i < count; i++)
            StartCoroutine(WaitSpawn());
    }

    System.Collections.IEnumerator WaitSpawn()
    {
        Vector3 pos = new Vector3(Random.Range(-3f, 3f), Random.Range(-5f, 0f), 0);
        yield return new WaitForSeconds(Random.Range(1f, 3f));
        BulletController.SpawnImpact("WebSpider", pos, Quaternion.identity);
    }
}
