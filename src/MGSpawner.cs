using System.Collections;
using UnityEngine;
/// <summary>
/// Adds a self-rescheduling spawn loop. Each pass spawns only when no death penalty is active and
/// the alive count is under maxShipCount, where 0 means no cap. Before the first ship only, it
/// waits spawnDelay. It links the ship to this spawner, points any MGHealer at owner and applies
/// healthMult. With loop on, the next pass comes after gap seconds when a ship spawned, or after
/// 0.5 s when blocked.
/// </summary>
public class MGSpawner : MGSimpleSpawner
{
    public MGBossController owner;
    public MGTweener[] spawnTweens;
    public ParticleSystem spawnEffect;
    public float spawnDelay;
    public bool spawnOnEnable = true;
    public bool loop = true;
    public float gap = 2f;
    private bool isFirstSpawn = true;
    public float healthMult = 1f;
    public float deathPenalty = 5f;
    private float currentDeathPenalty = -1f;
    public void ApplyDeathPenalty()
    {
        // For example, with maxShipCount 10 the penalty starts at 9 alive ships; maxShipCount 0
        // never triggers it.
        if (maxShipCount > 0 && GetAliveShipCount() >= maxShipCount - 1)
        {
            currentDeathPenalty = deathPenalty;
        }
    }
    private void Update()
    {
        if (currentDeathPenalty > 0)
        {
            currentDeathPenalty -= Time.deltaTime;
        }
    }
    private void OnEnable()
    {
        // Clears any penalty left from before the spawner was disabled.
        currentDeathPenalty = -1;
        if (spawnOnEnable)
        {
            StartSpawning();
        }
    }
    public void StartSpawning()
    {
        spawnedShips = new System.Collections.Generic.List<MGEnemy>();
        isFirstSpawn = true;
        // Ends the old chain before starting a new one, so two loops never run at once.
        StopAllCoroutines();
        StartCoroutine(_Spawn());
    }
    IEnumerator _Spawn()
    {
        if (currentDeathPenalty <= 0)
        {
            if (maxShipCount == 0 || GetAliveShipCount() < maxShipCount)
            {
                if (isFirstSpawn)
                {
                    if (spawnDelay > 0)
                        yield return new WaitForSeconds(spawnDelay);
                }
                isFirstSpawn = false;
                foreach (MGTweener item in spawnTweens)
                {
                    item.PlayForward(true);
                }
                if (spawnEffect != null) spawnEffect.Play(true);

                MGEnemy ship = Spawn();
                ship.parentSpawner = this;
                if (owner != null)
                {
                    MGHealer healer = ship.GetComponent<MGHealer>();
                    if (healer != null)
                    {
                        healer.targetShip = owner;
                    }
                }
                ship.SetHealthMult(healthMult);
                if (loop)
                {
                    yield return new WaitForSeconds(gap);
                    // Each pass starts a fresh coroutine and ends, chaining passes rather than
                    // looping; the base OnDisable's StopAllCoroutines cuts the chain.
                    StartCoroutine(_Spawn());
                }
                yield break;
            }
        }
        if (loop)
        {
            // A short retry while blocked by the penalty or the ship cap.
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(_Spawn());
        }
    }
}
