using UnityEngine;

/// <summary>
/// Basic is 0 and so is also the default value.
/// </summary>
public enum ShieldType
{
    Basic,
    Ice,
    Fire
}
