using System;
using System.Collections;
using System.Text;
using LitJson;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

namespace TordeFen
{
    /// <summary>
    /// Loads the ad config for the platform and shows the in-house interstitial: the config's
    /// interAds in turn, each opening its store link when tapped, until it is closed.
    /// </summary>
    public class CrossAdsManager : Singleton<CrossAdsManager>
    {
        public CrossAdsConfig Config;
        public GameObject interAdView;
        public Button btnInterAd;
        public Button btnCloseInterAd;

        int nextInterAd;
        string interAd;
        Action onInterAdClosed;

        public void Preload(string androidUrl, string iosUrl, Action<CrossAdsConfig> onLoaded)
        {
            StartCoroutine(LoadConfig(Application.platform == RuntimePlatform.IPhonePlayer ? iosUrl : androidUrl, onLoaded));
        }

        IEnumerator LoadConfig(string url, Action<CrossAdsConfig> onLoaded)
        {
            using (UnityWebRequest www = UnityWebRequest.Get(url))
            {
                yield return www.SendWebRequest();
                // Unreachable or refused, the defaults keep the in-house ads off.
                Config = www.isNetworkError || www.isHttpError ? new CrossAdsConfig() : JsonMapper.ToObject<CrossAdsConfig>(Encoding.UTF8.GetString(www.downloadHandler.data));
            }
            onLoaded(Config);
        }

        /// <summary>
        /// Takes the ad the list is at; an ad already loaded and not shown yet stays unless reload.
        /// </summary>
        public void LoadInterAd(bool reload)
        {
            if ((interAd == null || reload) && Config.interAds.Count > 0)
            {
                interAd = Config.interAds[nextInterAd % Config.interAds.Count];
            }
        }

        /// <summary>
        /// Moves the list on to the ad for the load after this one, or back to the first.
        /// </summary>
        public void PreloadNexInterAdItemList(bool restart)
        {
            nextInterAd = restart ? 0 : nextInterAd + 1;
        }

        /// <summary>
        /// False when no in-house ad is loaded; else shows it and runs onClosed once it is closed.
        /// </summary>
        public bool ShowInterAd(Action onClosed)
        {
            if (interAd == null)
            {
                return false;
            }
            onInterAdClosed = onClosed;
            interAdView.SetActive(true);
            btnInterAd.onClick.AddListener(OpenInterAd);
            btnCloseInterAd.onClick.AddListener(CloseInterAd);
            return true;
        }

        void OpenInterAd()
        {
            Application.OpenURL(interAd);
        }

        void CloseInterAd()
        {
            btnInterAd.onClick.RemoveAllListeners();
            btnCloseInterAd.onClick.RemoveAllListeners();
            interAdView.SetActive(false);
            interAd = null;
            LoadInterAd(false);
            PreloadNexInterAdItemList(false);
            if (onInterAdClosed != null) onInterAdClosed();
        }

        public GameObject floatAdView;

        public void HideFloatAds()
        {
            if (floatAdView != null) floatAdView.SetActive(false);
        }
    }
}
