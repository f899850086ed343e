/*
 * On enable, optionally detaches the container from its parent and then plays the start animation
 * after showDelay seconds. OnFinish later hides or destroys that container.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MGAnimEventDialog : MonoBehaviour
{
	public bool separateFromBoss;

	public float showDelay;

	public Animator anim;

	public GameObject container;

	public bool disableOnly;

	public string startAnim = "UI_Show";

	public void OnFinish()
	{
		if (container)
		{
			if (disableOnly)
			{
				container.SetActive(false);
			}
			else
			{
				Object.Destroy(container);
			}
		}
	}

	private void OnEnable()
	{
		if (separateFromBoss && container)
		{
			// Once unparented, the container no longer follows its former parent's deactivation or
			// destruction.
			container.transform.parent = null;
		}
		StartCoroutine(DelayShow());
	}

	public IEnumerator DelayShow()
	{
		yield return new WaitForSeconds(showDelay);
		anim.Play(startAnim);
	}
}
