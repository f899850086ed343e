/*
 * Keeps this hit effect on target's position each frame and despawns it to the pool once its
 * particle system stops.
 */
using UnityEngine;

public class MGChainBullet_Hit : MonoBehaviour
{    
    //called from outside
    //End hit
    public ParticleSystem ps;

    public Transform target;

    void Update()
    {
        if (!ps.isPlaying)
        {
            PoolUtils.Despawn(transform);
        }

        if(target != null)
        {
            if(target.transform.position != transform.position)
            {
                transform.position = target.transform.position;
            }
        }
    }
}
