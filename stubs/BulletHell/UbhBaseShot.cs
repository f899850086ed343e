// Stand-in for UniBulletHell (Ubh): the base of the shot patterns; a shot fires copies of its bullet prefab.
using UnityEngine;

public abstract class UbhBaseShot : MonoBehaviour
{
    public GameObject _BulletPrefab;

    public abstract void Shot();
}
