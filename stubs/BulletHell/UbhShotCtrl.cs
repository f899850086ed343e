// Stand-in for UniBulletHell (Ubh): runs its list of shots in order, waiting each one's after-delay
// (times the delay multipliers), again and again when _Loop is set.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UbhShotCtrl : MonoBehaviour
{
    [Serializable]
    public class ShotInfo
    {
        public UbhBaseShot _ShotObj;
        public float _AfterDelay;
    }

    public List<ShotInfo> _ShotList = new List<ShotInfo>();
    public bool _Loop;
    public float shotDelayMult = 1f, shotDelayMult_mgboss = 1f;

    public void StartShotRoutine()
    {
        StopAllCoroutines();
        StartCoroutine(ShotRoutine());
    }

    IEnumerator ShotRoutine()
    {
        do
        {
            foreach (ShotInfo info in _ShotList)
            {
                info._ShotObj.Shot();
                yield return new WaitForSeconds(info._AfterDelay * shotDelayMult * shotDelayMult_mgboss);
            }
        } while (_Loop && _ShotList.Count > 0);
    }
}
