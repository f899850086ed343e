using UnityEngine;

/// <summary>
/// A boss animation on a target transform, played once, a number of times (negative: forever) or
/// looped until stopped.
/// </summary>
public class MGAnimBase : MonoBehaviour
{
	public Transform target;

	public MGBossShooter owner;

	public bool loop;

	protected int _loops;

	public void Play(int loops = 0)
	{
		_loops = loops;
		_Play();
	}

	protected virtual void _Play()
	{
		if (_loops > 0)
		{
			_loops--;
		}
	}

	public virtual void Stop(bool kill = false)
	{
		_loops = 0;
	}
}
