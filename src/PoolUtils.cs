using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The pools of the game, by prefab name.
/// </summary>
public static class PoolUtils
{
    static readonly Dictionary<string, PrefabPool> pools = new Dictionary<string, PrefabPool>();
    static readonly Dictionary<GameObject, PrefabPool> owners = new Dictionary<GameObject, PrefabPool>();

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
            owners[go] = pool;
        }
    }

    /// <summary>
    /// A copy from the pool of that prefab name, active at the place given; null when no such pool
    /// is in the scene.
    /// </summary>
    public static Transform Spawn(string prefabName, Vector3 position, Quaternion rotation)
    {
        PrefabPool pool;
        if (!pools.TryGetValue(prefabName, out pool) || pool.prefab == null)
        {
            Debug.LogWarning("No pool for " + prefabName);
            return null;
        }
        return Spawn(pool, position, rotation);
    }

    public static T Spawn<T>(string prefabName, Vector3 position, Quaternion rotation) where T : Component
    {
        Transform t = Spawn(prefabName, position, rotation);
        return t != null ? t.GetComponent<T>() : null;
    }

    /// <summary>
    /// A copy of the prefab from its pool, which is made on first use.
    /// </summary>
    public static Transform Spawn(Transform prefab, Vector3 position, Quaternion rotation)
    {
        PrefabPool pool;
        if (!pools.TryGetValue(prefab.gameObject.name, out pool) || pool.prefab != prefab.gameObject)
        {
            pool = new PrefabPool { prefab = prefab.gameObject };
            pool.inspectorInstanceConstructor();
            AddToPool(pool);
        }
        return Spawn(pool, position, rotation);
    }

    static Transform Spawn(PrefabPool pool, Vector3 position, Quaternion rotation)
    {
        pool.despawned.RemoveAll(g => g == null);
        GameObject go;
        if (pool.despawned.Count > 0)
        {
            go = pool.despawned[0];
            pool.despawned.RemoveAt(0);
        }
        else
        {
            go = Object.Instantiate(pool.prefab);
            owners[go] = pool;
        }
        go.transform.position = position;
        go.transform.rotation = rotation;
        go.SetActive(true);
        return go.transform;
    }

    /// <summary>
    /// Puts the copy away, inactive, back in its pool; detach also takes it out of its parent.
    /// </summary>
    public static void Despawn(Transform instance, bool detach = false)
    {
        if (detach)
            instance.SetParent(null);
        instance.gameObject.SetActive(false);
        PrefabPool pool;
        if (owners.TryGetValue(instance.gameObject, out pool) && !pool.despawned.Contains(instance.gameObject))
            pool.despawned.Add(instance.gameObject);
    }
    public static T Spawn<T>(string prefabName, Vector3 position, Quaternion rotation, Transform parent) where T : Component
    {
        T c = Spawn<T>(prefabName, position, rotation);
        if (c != null && parent != null)
            c.transform.SetParent(parent);
        return c;
    }
}
