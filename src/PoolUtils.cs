using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The pools of the game, by prefab name.
/// </summary>
public static class PoolUtils
{
    static readonly Dictionary<string, PrefabPool> pools = new Dictionary<string, PrefabPool>();

    /// <summary>
    /// Registers the pool under its prefab's name and makes its preloaded copies, inactive.
    /// </summary>
    public static void AddToPool(PrefabPool pool)
    {
        pools[pool.prefab.name] = pool;
        while (pool.despawned.Count < pool.preloadAmount)
        {
            GameObject go = Object.Instantiate(pool.prefab);
            go.SetActive(false);
            pool.despawned.Add(go);
        }
    }
}
