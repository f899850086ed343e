// Stand-in for UniBulletHell (Ubh): a line of _BulletNum bullets aimed at the target (the object tagged
// _TargetTagName when no transform is set), _BetweenDelay seconds apart.
using System.Collections;
using UnityEngine;

public class UbhLinearLockOnShot : UbhBaseShot
{
    public float _Angle = 180f;
    public float _BetweenDelay = 0.1f;
    public Transform _TargetTransform;
    public string _TargetTagName = "Player";

    public override void Shot()
    {
        StartCoroutine(ShotLine());
    }

    IEnumerator ShotLine()
    {
        Transform target = _TargetTransform;
        if (target == null)
        {
            GameObject go = GameObject.FindWithTag(_TargetTagName);
            if (go != null) target = go.transform;
        }
        if (target != null)
        {
            Vector3 d = target.position - transform.position;
            _Angle = Mathf.Atan2(d.y, d.x) * Mathf.Rad2Deg - 90f;
        }
        for (int i = 0; i < _BulletNum; i++)
        {
            if (i > 0) yield return new WaitForSeconds(_BetweenDelay * betweenDelayMult);
            ShotBullet(_Angle);
        }
    }
}
