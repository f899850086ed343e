/*
 * Each time a ghost is enabled it grows, drifts up to local y 6 and back to 0 over 20 seconds, and
 * then adds to the shared countHide. It then shrinks and turns itself off, while its parent spins
 * by 3 degrees every frame.
 */
using UnityEngine;
using DG.Tweening;

public class TrapGhostItem : MonoBehaviour
{
	public Transform parent;
	public Transform child;

	private void OnEnable()
	{
		MoveChild();
	}

	void MoveChild()
	{
		child.DOScale(0.5f, 0.5f);
		child.DOLocalMoveY(6, 10f).SetEase(Ease.Linear).OnComplete(() =>
		{
			child.DOLocalMoveY(0, 10f).SetEase(Ease.Linear).OnComplete(() =>
			{
				TrapManager.instance.trapGhost.countHide++;
				// The third ghost to return closes the black hole.
				if (TrapManager.instance.trapGhost.countHide == 3)
				{
					TrapManager.instance.trapGhost.Hide();
				}
				child.DOScale(0, 0.5f).OnComplete(() =>
				{
					gameObject.SetActive(false);
				});
			});
		});
	}

	void Update()
	{
		parent.transform.localEulerAngles += new Vector3(0, 0, -3);
	}
}
