using UnityEngine;

/// <summary>
/// Marks an enemy of a special level.
/// </summary>
public class EnemySpecial : MonoBehaviour
{
}
