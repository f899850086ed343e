/*
 * Pushes one boss-variant shot setting onto every non-null shot in shots. A field holding its skip
 * value leaves the shot's own value unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class MGBossVariant_ShotSetting
{
    public string path;
    public int bulletNum = 0;
    public float bulletSpeed = -1;
    public float acceSpeed = -1;

    [Tooltip("Only for HomingShot. Set -1 to ignore.")]
    public float homingAngleSpeed = -1;
    public float[] randomAccelTurn;
    [Tooltip("Only for MGShuffleShot.")]
    public float shuffleShot_fixedGap = -1;
}

public class MGShotGroupSetting : MonoBehaviour
{
    public UbhBaseShot[] shots;        

    public void Apply(MGBossVariant_ShotSetting setting)
    {
        foreach (UbhBaseShot shot in shots)
        {
            if (shot == null) continue;
            // bulletNum must be above 0 to apply, while the speeds apply at 0 too and -1 skips
            // them.
            if (setting.bulletNum > 0) shot._BulletNum = setting.bulletNum;
            if (setting.acceSpeed >= 0) shot._AccelerationSpeed = setting.acceSpeed;
            if (setting.bulletSpeed >= 0) shot._BulletSpeed = setting.bulletSpeed;

            // Homing speed reaches only shots that also carry a UbhHomingShot.
            if(setting.homingAngleSpeed >= 0)
            {
                var homing = shot.GetComponent<UbhHomingShot>();
                if(homing != null) homing._HomingAngleSpeed = setting.homingAngleSpeed;
            }
        }
    }
}
