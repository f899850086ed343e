// Stand-in for UniBulletHell (Ubh): a fired bullet, moving at its speed (changed by accel a second) along
// its angle (0 is up, 180 down); a homing bullet turns its angle towards its target.
using UnityEngine;

public class UbhBullet : MonoBehaviour
{
    public float speed, angle, accel, homingAngleSpeed;
    public Transform homingTarget;

    void Update()
    {
        speed += accel * Time.deltaTime;
        if (homingTarget != null)
        {
            Vector3 d = homingTarget.position - transform.position;
            angle = Mathf.MoveTowardsAngle(angle, Mathf.Atan2(d.y, d.x) * Mathf.Rad2Deg - 90f, homingAngleSpeed * Time.deltaTime);
        }
        transform.position += Quaternion.Euler(0, 0, angle) * Vector3.up * speed * Time.deltaTime;
    }
}
