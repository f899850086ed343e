using UnityEngine;

namespace TordeFen
{
    /// <summary>
    /// The lazy singleton of Localization under the name the TordeFen parts use.
    /// </summary>
    public class Singleton<T> : Localization.Singleton<T> where T : MonoBehaviour
    {
    }
}
