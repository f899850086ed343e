using UnityEngine;

/// <summary>
/// The boss's guns: its shots found by their path under this object, fired when an animation asks.
/// </summary>
public class MGBossShooter : MonoBehaviour
{
	public MGBossController owner;

	public UbhBaseShot GetShot(string path)
	{
		return transform.Find(path).GetComponent<UbhBaseShot>();
	}

	public void OnFireShot(UbhBaseShot shot)
	{
		shot.Shot();
	}

	public void OnFirePath(string path)
	{
		OnFireShot(GetShot(path));
	}
}
