using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A pool of one prefab's copies, set up in the inspector and registered with PoolUtils.
/// </summary>
[System.Serializable]
public class PrefabPool
{
    public GameObject prefab;
    public int preloadAmount;
    internal List<GameObject> despawned;

    public void inspectorInstanceConstructor()
    {
        despawned = new List<GameObject>();
    }
}
