/*
 * Boots the game's managers once localization is ready: it waits for LocalizationManager, enables
 * the data and service components, and counts completion signals. When four signals have arrived,
 * it sets loadEnable on the LoadingController, which then starts loading the next scene.
 */
using UnityEngine;
using System.Collections;

namespace Localization
{
	/// <summary>
	/// This script should be attached to the entry point script (the first thing the game should run when it starts up).
	/// </summary>
	public class StartupLanguageLoader : MonoBehaviour 
	{	
		public const float maxDelayTimeBeforeLoad = 3.0f;

        
        public FBManager FBManager;
        public WeekyQuestManager weekyQuestManager;
        public TimeEvent timeEvent;
        public LoadLevelDesign loadLevelDesign;
        public LoadDataJson loadDataJson;
        public FirebaseManager FirebaseManager;
        public AchivermentManager achivermentManager;
        public ItemManager itemManager;
        public DailyQuestManager dailyQuestManager;
        public Rentmanager rentManager; 

        public LoadingController loadController;

        public string firstScenceName;

        /// <summary>
        /// Counts completion signals: the three LoadDoneEvent subscriptions plus the direct call at
        /// the end of LoadNextScene, four in all.
        /// </summary>
        int loadDoneCounter = 0;
        void Awake()
        {
            // Asks Unity for 60 frames per second.
            Application.targetFrameRate = 60;
        }

        // Wait until the translations are ready, then start loading
        IEnumerator Start()
        {
            while(!LocalizationManager.Instance.GetIsReady())
                yield return new WaitForEndOfFrame();

            LoadNextScene();
        }
        void LoadNextScene()
        {
            // Resets the loadAds preference to 0 on every startup.
            PlayerPrefs.SetInt("loadAds", 0);
            AsynDateTime.Instance.AsynInternetTime();

            GameContext.Instance.isTutorial = Player.IsFirstToutorial();

            achivermentManager.enabled = true;

            achivermentManager.LoadDoneEvent += OnLoadDone;

            FirebaseManager.enabled = true;
            itemManager.enabled = true;

            dailyQuestManager.enabled = true;
            loadDataJson.enabled = true;
            loadDataJson.LoadDoneEvent += OnLoadDone;

            loadLevelDesign.enabled = true;
            loadLevelDesign.LoadDoneEvent += OnLoadDone;

            timeEvent.enabled = true;
            weekyQuestManager.enabled = true;
            rentManager.gameObject.SetActive(true);
            FBManager.gameObject.SetActive(true);

            string url = PlayerPrefs.GetString("countryIpUrl", string.Empty);
            FlagManager.Instance.LoadData(url);

            // Counts LoadNextScene's own work as one signal, so the controller waits for three
            // more.
            OnLoadDone();
        }
        void OnLoadDone()
        {
            loadDoneCounter+=1;
            Debug.LogError("OnLoadDone");
            // Uses >= so extra signals after the fourth just set loadEnable to true again.
            if (loadDoneCounter >= 4) {
                loadController.loadEnable = true;
            }
        }
    }
}
