/*
 * Caches the camera's starting position so a shake can end by tweening back to it. Start resets
 * the time scale to 1 and sets the NewGame flag in PlayerPrefs once.
 */
using UnityEngine;
using DG.Tweening;

public class CameraFollow : MonoBehaviour
{
	Transform mTransform;

	public bool resetData = false;
	bool success = false;

	public Vector3 oriPos;

	Tween twnShake;

	void Awake()
	{
		mTransform = transform;
		// Each shake's return tween uses this cached position, so the camera always settles back
		// on the same spot.
		oriPos = mTransform.position;
	}


	// Use this for initialization
	void Start()
	{
		Time.timeScale = 1;
		if (PlayerPrefs.GetInt("NewGame", 0) == 0)
		{
			PlayerPrefs.SetInt("NewGame", 1);
		}
	}

    public void ShakeCamera()
    {
		if (twnShake != null && twnShake.IsActive()) twnShake.Kill();

		// The return tween is stored in twnShake too, so a new shake during the 0.3 second return
		// kills it instead of fighting it.
		twnShake = mTransform.DOShakePosition(1, 0.5f).OnComplete(() =>
		{
			twnShake = mTransform.DOMove(oriPos, 0.3f);
		});

		Player.Instance.Invisiable();
    }
    void ResetAllData()
    {
			PlayerPrefs.DeleteAll();
			PlayerPrefs.SetInt ("Begin", 1);
	}
}
