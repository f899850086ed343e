using UnityEngine;

/// <summary>
/// Normal is 0 and so is also the default value.
/// </summary>
public enum ShieldType
{
    Normal,
    Ice,
    Fire
}
