using UnityEngine;

/// <summary>
/// A boss part's small moves; keepStraight holds it upright.
/// </summary>
public class BossMinimove : MonoBehaviour
{
    public bool keepStraight;

    void LateUpdate()
    {
        if (keepStraight)
            transform.rotation = Quaternion.identity;
    }
}
