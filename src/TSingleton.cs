using UnityEngine;

/// <summary>
/// The lazy singleton of Localization under the name the game's managers use.
/// </summary>
public class TSingleton<T> : Localization.Singleton<T> where T : MonoBehaviour
{
}
