using UnityEngine;

/// <summary>
/// A pooled effect that plays its particles once and goes back to the pool after duration.
/// </summary>
public class MGEffectOneShot : MonoBehaviour
{
    public float duration = 1f;

    public void Play()
    {
        foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>(true))
            ps.Play(false);
        CancelInvoke();
        Invoke("Release", duration);
    }

    void Release()
    {
        PoolUtils.Despawn(transform);
    }
}
