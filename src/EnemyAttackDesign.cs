using UnityEngine;

/// <summary>
/// The battle's fly-attack design: how long a dive lasts, the gap before the next, and the chance
/// that a spawned enemy makes dives.
/// </summary>
public class EnemyAttackDesign : MonoBehaviour
{
    public static EnemyAttackDesign instance;
    public float timeFly = 3f;
    public float timeWaitNextFly = 4f;
    public int percentFly;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Mini enemies always dive, along the path they hold. Other enemies dive at percentFly
    /// percent, on a fresh path down over the player's side and back up, and get a return anchor
    /// at their place.
    /// </summary>
    public void CheckActiveFly(Transform enemyTrans, bool isMini)
    {
        Enemy enemy = enemyTrans.GetComponent<Enemy>();
        enemy.isFlyAttack = isMini || Random.Range(0, 100) < percentFly;
        if (isMini || !enemy.isFlyAttack)
            return;
        for (int i = 0; i < enemy.posRandomFly.Length; i++)
            enemy.posRandomFly[i] = new Vector3(Random.Range(-3f, 3f), 4f - 8f * Mathf.Sin(Mathf.PI * i / (enemy.posRandomFly.Length - 1)), 0);
        if (enemy.posReturn == null)
        {
            enemy.posReturn = new GameObject("posReturn").transform;
            enemy.posReturn.SetParent(enemyTrans, false);
        }
    }
}
