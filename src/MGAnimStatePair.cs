/*
 * Serializable pairing of an Animator with a state name.
 */
using System;
using UnityEngine;

[Serializable]
public class MGAnimStatePair
{
	public Animator anim;

	public string state;
}
