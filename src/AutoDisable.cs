/*
 * Deactivates its GameObject when a countdown from lifeTime, restarted on each enable or by
 * SetLifeTime, runs out; -1 means no countdown.
 */
using UnityEngine;

public class AutoDisable : MonoBehaviour
{
	public float lifeTime = -1f;
	private float currentLifeTime = -1f;
	protected virtual void Awake () {
		
	}
	protected virtual void Start () {
	}

	protected virtual void Update ()
    {
        // Values in (-1, 0] end the countdown: it resets to -1, then deactivates, so a lifeTime of
        // 0 disables on the first Update.
        if (currentLifeTime > 0)
            currentLifeTime -= Time.deltaTime;
        else if (currentLifeTime > -1)
        {
            currentLifeTime = -1;
            gameObject.SetActive(false);
        }
    }
    protected virtual void OnDisable()
    {
        currentLifeTime = -1;
    }
    protected virtual void OnEnable()
    {
        currentLifeTime = lifeTime;
    }

    public virtual void SetLifeTime(float lifeTime)
    {
        this.lifeTime = lifeTime;
        currentLifeTime = this.lifeTime;
	}
}
