/*
 * Makes a pooled effect follow a target transform. Detach returns it to the pool when the target
 * deactivates, when a positive detachDelay runs out, or when the target is null while a delay is
 * still pending.
 */
using UnityEngine;

public class MGEffectAttacher : MonoBehaviour
{
	public Transform target;
	public float detachDelay = -1;
	protected virtual void Update () 
	{
		if (target != null)
		{
			if (target.gameObject.activeSelf)
				transform.position = target.position;
			else
				Detach();
			// For example, a delay of 0.5 counts down each frame and detaches once it falls to 0
			// or below while staying above -1; -1 means never time out. Detach resets it to -1 so
			// it fires only once.
			if (detachDelay > 0)
			{
				detachDelay -= Time.deltaTime;
			}
			else if (detachDelay > -1)
			{
				Detach();
			}
		}
		else if (detachDelay > 0)
		{
			Detach();
		}
	}
	
	public virtual void Detach()
	{
		detachDelay = -1;
		target = null;
		PoolUtils.Despawn(transform);
	}
}
