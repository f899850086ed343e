using UnityEngine;

/// <summary>
/// The lazy singleton of Localization, for the scripts outside that namespace.
/// </summary>
public class Singleton<T> : Localization.Singleton<T> where T : MonoBehaviour
{
}
