using UnityEngine;

/// <summary>
/// Animators that play the same state together.
/// </summary>
public class MGSimpleAnimGroup : MonoBehaviour
{
	public Animator[] anims;

	public void Play(string stateName)
	{
		foreach (Animator anim in anims)
		{
			anim.Play(stateName, 0, 0f);
		}
	}
}
