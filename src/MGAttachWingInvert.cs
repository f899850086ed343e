using UnityEngine;

public class MGAttachWingInvert : MonoBehaviour
{
	public Transform target;

	public bool activate;

	private Vector3 rot;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnValidate()
	{
		// Runs only in the editor when Inspector values change.
		if (MGUtils.isOnEditor)
		{
			Refresh();
		}
	}

	public void Refresh()
	{
		if ((bool)target)
		{
			// Mirrors this part across local X into target: x position, z rotation and x scale are
			// negated.
			target.localPosition = new Vector3(0f - base.transform.localPosition.x, base.transform.localPosition.y, base.transform.localPosition.z);
			rot = base.transform.localEulerAngles;
			target.localRotation = Quaternion.Euler(rot.x, rot.y, 0f - rot.z);
			target.localScale = new Vector3(0f - base.transform.localScale.x, base.transform.localScale.y, base.transform.localScale.z);
		}
	}
}
