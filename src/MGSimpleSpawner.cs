/*
 * Spawn takes an instance of prefabShip from PoolUtils at the spawner's position and fills in
 * whichever of hp or maxHp is zero from the other. It resets the path start, plays effects and
 * sound, and records the enemy. GetAliveShipCount prunes destroyed entries while counting enemies
 * whose health is above 0. OnDisable sets health to 0 on every tracked enemy, calls CheckDie, and
 * starts a new list.
 */
using System.Collections.Generic;
using UnityEngine;
public class MGSimpleSpawner : MonoBehaviour
{
    public AudioClip acSpawn;
    public int[] spawnPhaseShot;
    public GameObject disableOnSpawn;
    public GameObject prefabShip;
    public ParticleSystem psSpawn;
    public List<MGEnemy> spawnedShips;
    public int maxShipCount = 10;
    public MGEnemy Spawn()
    {
        if (spawnedShips == null) spawnedShips = new List<MGEnemy>();
        MGEnemy me = PoolUtils.Spawn(prefabShip.transform, transform.position, Quaternion.identity).GetComponentInChildren<MGEnemy>();
        // For example, hp 0 with maxHp 50 becomes hp 50, and hp 30 with maxHp 0 becomes maxHp 30.
        if (me.hp == 0 && me.maxHp > 0) me.hp = me.maxHp;
        else if (me.hp > 0 && me.maxHp == 0) me.maxHp = me.hp;
        PathMovement pmv = me.GetComponentInChildren<PathMovement>(true);
        if (pmv != null)
        {
            pmv.ReinitStartPoint();
        }
        me.transform.position = transform.position;
        if (disableOnSpawn != null) disableOnSpawn.SetActive(false);

        if (psSpawn != null) psSpawn.Play(true);
        // Keeps each enemy listed at most once.
        if (!spawnedShips.Contains(me)) spawnedShips.Add(me);

        if (acSpawn != null) SoundManager.instance.PlaySoundFx(acSpawn);
        return me;
    }
    public int GetAliveShipCount()
    {
        int count = 0;
        // Iterating backwards lets RemoveAt run without skipping the next entry.
        for (int i = spawnedShips.Count - 1; i >= 0; i--)
        {
            // Unity's equality check also treats destroyed enemies as null, so they are dropped
            // here.
            if (spawnedShips[i] == null) spawnedShips.RemoveAt(i);
            else
            {
                if (spawnedShips[i].health > 0)
                {
                    count++;
                }
            }
        }
        return count;
    }
    private void OnDisable()
    {
        StopAllCoroutines();
        if (spawnedShips != null)
        {
            foreach (MGEnemy e in spawnedShips)
            {
                if (e != null)
                {
                    e.health = 0;
                    e.CheckDie();
                }
            }
        }
        spawnedShips = new List<MGEnemy>();
    }
}
