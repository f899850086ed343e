/*
 * Keeps the target as a mirror image of this transform across local X, refreshed in the editor
 * when inspector values change.
 */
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
		if (MGUtils.isOnEditor)
		{
			Refresh();
		}
	}

	public void Refresh()
	{
		if (target)
		{
			// X position and X scale are negated and Z rotation flipped, e.g. x 1.5 and z 20°
			// become x -1.5 and z -20°.
			target.localPosition = new Vector3(-transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
			rot = transform.localEulerAngles;
			target.localRotation = Quaternion.Euler(rot.x, rot.y, -rot.z);
			target.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
		}
	}
}
