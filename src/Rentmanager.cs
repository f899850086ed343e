using UnityEngine;

/// <summary>
/// Rented ships; its object is switched on by the start-up scene.
/// </summary>
public class Rentmanager : MonoBehaviour
{
}
