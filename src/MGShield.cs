using UnityEngine;

/// <summary>
/// A shield that can be put up and taken down; enemy bullets that touch it are stopped.
/// </summary>
public class MGShield : MonoBehaviour
{
    public ParticleSystem psShield;
    public ParticleSystem psImpact;

    protected virtual void Awake()
    {
    }

    public void Engage(bool isOn)
    {
        gameObject.SetActive(isOn);
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        OnCollide(collision);
    }

    protected virtual void OnCollide(Collider2D collision)
    {
        if (!collision.CompareTag("Ebull")) return;
        if (psImpact != null)
        {
            psImpact.transform.position = collision.transform.position;
            psImpact.Play(true);
        }
        PoolUtils.Despawn(collision.transform);
    }
}
