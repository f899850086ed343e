using UnityEngine;

/// <summary>
/// A player bullet; tempState is the temperature effect it carries to what it hits.
/// </summary>
public class BulletController : MonoBehaviour
{
    public TemperatureState tempState;
}
