using UnityEngine;

namespace ObriVan.NetWork
{
    /// <summary>
    /// Keeps when one ad unit's request last brought an ad.
    /// </summary>
    public class AdRequestController : MonoBehaviour
    {
        float lastSuccessTime;

        public void OnRequestSuccess()
        {
            lastSuccessTime = Time.realtimeSinceStartup;
        }
    }
}
