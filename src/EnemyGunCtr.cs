using UnityEngine;

/// <summary>
/// The gun of a teleporting enemy; its animator state shows it aiming (1) or idle (0).
/// </summary>
public class EnemyGunCtr : MonoBehaviour
{
    public Animator anim;

    public void SetAnim(int state)
    {
        anim.SetInteger("state", state);
    }
}
