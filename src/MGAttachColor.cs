/*
 * Copies the target sprite's color onto this object's sprite each frame, writing only when the
 * colors differ.
 */
using UnityEngine;

public class MGAttachColor : MonoBehaviour
{
	public SpriteRenderer target;

	private SpriteRenderer mine;

	private void Awake()
	{
		mine = GetComponent<SpriteRenderer>();
	}

	private void Update()
	{
		if (target.color != mine.color)
		{
			mine.color = target.color;
		}
	}
}
