/*
 * Serializable pairing of an animation with a delay after it.
 */
using System;
using UnityEngine;

[Serializable]
public class MGAnimInfo
{
	public MGAnimBase anim;

	public float afterDelay;
}
