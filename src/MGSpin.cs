/*
 * Spins this object about z at actualSpeed degrees per second, after startDelay seconds. OnEnable
 * can pick a random speed, flips the direction for objects left of x=0 when reverseOnNegX is set,
 * and restarts the delay. Rotation can be zeroed on enable, on disable, or through Restart.
 */
using UnityEngine;
public class MGSpin : MonoBehaviour
{
    public float startDelay;
    private float curDelay;
    public float[] randomOnEnable;
    public float speed = 1;
    private float actualSpeed = 1;
    public bool reverseOnNegX;
    public bool zeroOnEnable;
    public bool zeroOnDisable;

    void Update()
    {
        if (curDelay > 0)
        {
            curDelay -= Time.deltaTime;
            return;
        }

        if (actualSpeed != 0) transform.Rotate(0, 0, Time.deltaTime * actualSpeed);
    }
    void OnEnable()
    {
        if (randomOnEnable.Length == 2)
        {
            // The random speed overwrites speed, so later enables use the new roll unless another
            // is drawn.
            speed = Random.Range(randomOnEnable[0], randomOnEnable[1]);
        }
        curDelay = startDelay;
        // The sign is fixed at enable time from the world x position; moving across x=0 later does
        // not flip it.
        actualSpeed = (reverseOnNegX && transform.position.x < 0) ? -speed : speed;
        if (zeroOnEnable) transform.localRotation = Quaternion.Euler(Vector3.zero);
    }
    void OnDisable()
    {
        if (zeroOnDisable)
        {
            if (gameObject != null) transform.localRotation = Quaternion.Euler(Vector3.zero);
        }
    }
    public void Restart()
    {
        // Only the rotation resets; the start delay and speed carry on unchanged.
        transform.localRotation = Quaternion.Euler(Vector3.zero);
        return;
    }
}
