/*
 * Drives the first scene's loading controller through the test host and checks which scene it
 * opens and what state startup leaves behind. RunUntilOpened listens to SceneManager.sceneLoaded
 * while the host runs with a limit of 5, optionally sampling the loading bar's fill on each step.
 * It returns the loaded scene's name, or null if nothing loads within the limit.
 */
using System.Collections.Generic;
using System.Linq;
using Firebase.RemoteConfig;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class StartupTests : ServerTest
    {
        /// <summary>
        /// A bar list needs an image as well, since each step reads image.fillAmount into it; the
        /// handler is removed afterwards so it does not outlive the call.
        /// </summary>
        static string RunUntilOpened(List<float> bar = null, Image image = null)
        {
            string opened = null;
            UnityAction<Scene, LoadSceneMode> onLoaded = (s, m) => opened = s.name;
            SceneManager.sceneLoaded += onLoaded;
            Host.RunUntil(() =>
            {
                bar?.Add(image.fillAmount);
                return opened != null;
            }, 5);
            SceneManager.sceneLoaded -= onLoaded;
            return opened;
        }

        [Fact]
        public void OpensHomeAfterTheFourLoadsOrLevelOnAFirstRun()
        {
            // With firstTutorialPass set this run counts as a returning player's.
            PlayerPrefs.SetInt("firstTutorialPass", 1);
            PlayerPrefs.SetInt("NumPower", 5);
            FirebaseRemoteConfig.SetDefaults(new Dictionary<string, object>());
            LoadingController loading = FirstScene.Build();
            // loadEnable stays false after the first step and turns on only after the second.
            Host.Step();
            Assert.False(loading.loadEnable);
            Host.Step();
            Assert.True(loading.loadEnable);
            var bar = new List<float>();
            Assert.Equal("Home", RunUntilOpened(bar, loading.GetComponent<Image>()));
            Assert.False(GameContext.Instance.isTutorial);
            // The bar holds at 0.99 for more than ten samples, and the last sample is 1.
            Assert.True(bar.Count(f => f == 0.99f) > 10);
            Assert.Equal(1f, bar.Last());
            Assert.Equal(12, WeekyQuestManager.instance.listWeekyQuest.Count);
            Assert.Equal(5, ItemManager.numPower);
            Assert.Equal(Singleton<TimeFromToGoogle>.Instance.Now().ToString("yyyyMMdd"), PlayerPrefs.GetString("DailyQuestDay"));
            // The config host answers an HTTP error here: the cross-ads defaults stand and remote config starts.
            Assert.True(Wait(() => TordeFen.Singleton<TordeFen.CrossAdsManager>.Instance.Config != null));
            Assert.Equal((2, 1, "1000,2000,1"), (ItemManager.firstCrystalPrice, ItemManager.packBestSaling, ItemManager.daily_video_reward));
            IronSource.Agent.interstitialReady = true;
            Singleton<IronSourceManager>.Instance.ShowInterAd();

            Host.Reset();
            // DeleteAll after Reset removes firstTutorialPass, so the rebuilt scene takes the
            // first-run path.
            PlayerPrefs.DeleteAll();
            FirstScene.Build();
            Assert.Equal("Level", RunUntilOpened());
            Assert.True(GameContext.Instance.isTutorial);
        }

        [Fact]
        public void AModeLoaderOpensItsSceneAndSetsPvP()
        {
            // The empty flag names no field, so SetValue is skipped and a loader with no mode flag
            // set opens Level.
            foreach (var (flag, scene, pvp) in new[] { ("survival", "SurvivalGame", false), ("multi", "MultiPlayerGame", true), ("", "Level", false) })
            {
                // isPvP starts opposite to the expected value, so the assert shows that the loader
                // set it.
                GAMESTATE.isPvP = !pvp;
                var loading = new GameObject("Bar").AddComponent<Image>().gameObject.AddComponent<LoadingController>();
                typeof(LoadingController).GetField(flag)?.SetValue(loading, true);
                Host.Step();
                Assert.Equal(pvp, GAMESTATE.isPvP);
                Assert.Equal(scene, RunUntilOpened());
            }
        }
    }
}
