using UnityEngine;

/// <summary>
/// Drone 8's beam; it deals damage to the enemies inside it every half second.
/// </summary>
public class BulletDrone8 : MonoBehaviour
{
    public float damage;
}
