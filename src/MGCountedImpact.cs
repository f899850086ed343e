using UnityEngine;

/// <summary>
/// An impact effect that SpawnImpact counted: its type stops counting when it is released.
/// </summary>
public class MGCountedImpact : MonoBehaviour
{
    public ImpactType impactType;

    void OnDisable()
    {
        MGEffectManager.RemoveImpact(impactType);
        Destroy(this);
    }
}
