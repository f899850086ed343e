// Stand-in for UniBulletHell (Ubh): _BulletNum bullets, _BetweenDelay seconds apart, that turn towards the
// object tagged _TargetTagName at _HomingAngleSpeed degrees a second.
using System.Collections;
using UnityEngine;

public class UbhHomingShot : UbhBaseShot
{
    public float _BetweenDelay = 0.1f;
    public float _HomingAngleSpeed = 20f;
    public string _TargetTagName = "Player";

    public override void Shot()
    {
        StartCoroutine(ShotHoming());
    }

    IEnumerator ShotHoming()
    {
        GameObject target = GameObject.FindWithTag(_TargetTagName);
        for (int i = 0; i < _BulletNum; i++)
        {
            if (i > 0) yield return new WaitForSeconds(_BetweenDelay * betweenDelayMult);
            UbhBullet bullet = ShotBullet(180f);
            bullet.homingAngleSpeed = _HomingAngleSpeed;
            if (target != null) bullet.homingTarget = target.transform;
        }
    }
}
