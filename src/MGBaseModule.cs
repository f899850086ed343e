using UnityEngine;

/// <summary>
/// Marks a boss built from modules, whose parts share the boss controller's health.
/// </summary>
public class MGBaseModule : MonoBehaviour
{
}
