/*
 * Grows target's scale linearly from oriScale each frame, restarting from oriScale whenever
 * enabled.
 */
using UnityEngine;

public class MGBulletGrow : MonoBehaviour
{
    public Transform target;
    public Vector3 oriScale = Vector3.one;
    public float growRate = 1;
    private float curGrow = 1;

    private void OnEnable()
    {
        target.transform.localScale = oriScale;
        curGrow = 1;
    }

    void Update()
    {
        // e.g. growRate 1 doubles the scale after one second.
        curGrow += growRate * Time.deltaTime;
        target.transform.localScale = oriScale * curGrow;
    }
}
