/*
 * Spins the object about its local z axis at speedRoll degrees per second, starting from its
 * rotation when enabled.
 */
using UnityEngine;

public class RollObject : MonoBehaviour {
    public float speedRoll;
    bool roll;
    Vector3 angles;

    Transform mTransform;

	void Awake () {
        mTransform = transform;
	}

    void OnEnable()
    {
        roll = true;
        // Re-read on each enable, so the spin continues from the current pose.
        angles = transform.localRotation.eulerAngles;
    }
	
	// Update is called once per frame
	void Update () {
        if (roll)
        {
            angles.z += Time.deltaTime * speedRoll;
            mTransform.localRotation = Quaternion.Euler(angles);
        }
	}
}
