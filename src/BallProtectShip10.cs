using UnityEngine;

/// <summary>
/// A protect ball circling ship 10; it deals dmg to the enemy it touches.
/// </summary>
public class BallProtectShip10 : MonoBehaviour
{
    public float dmg;
}
