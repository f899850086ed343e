// Stand-in for UniBulletHell (Ubh): a ship that leaves its explosion prefab where it blows up.
using UnityEngine;

public class UbhSpaceship : MonoBehaviour
{
    public GameObject _ExplosionPrefab;

    public void Explosion()
    {
        if (_ExplosionPrefab != null)
            Instantiate(_ExplosionPrefab, transform.position, transform.rotation);
    }
}
