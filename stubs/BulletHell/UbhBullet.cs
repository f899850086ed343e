// Stand-in for UniBulletHell (Ubh): a fired bullet, moving at its speed along its angle (0 is up, 180 down).
using UnityEngine;

public class UbhBullet : MonoBehaviour
{
    public float speed, angle;

    void Update()
    {
        transform.position += Quaternion.Euler(0, 0, angle) * Vector3.up * speed * Time.deltaTime;
    }
}
