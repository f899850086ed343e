// Stand-in for UniBulletHell (Ubh): the base of the shot patterns; a shot fires copies of its bullet prefab,
// _BulletNum of them at _BulletSpeed (gaining _AccelerationSpeed a second), each flying at its angle (0 is up, 180 down, counter-clockwise).
using UnityEngine;

public abstract class UbhBaseShot : MonoBehaviour
{
    public GameObject _BulletPrefab;
    public int _BulletNum = 1;
    public float _BulletSpeed = 2f;
    public float _AccelerationSpeed;
    public float betweenDelayMult = 1f;

    public abstract void Shot();

    protected UbhBullet ShotBullet(float angle)
    {
        GameObject go = Instantiate(_BulletPrefab, transform.position, Quaternion.Euler(0, 0, angle));
        UbhBullet bullet = go.GetComponent<UbhBullet>();
        if (bullet == null) bullet = go.AddComponent<UbhBullet>();
        bullet.speed = _BulletSpeed;
        bullet.accel = _AccelerationSpeed;
        bullet.angle = angle;
        return bullet;
    }
}
