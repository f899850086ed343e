/*
 * Builds the first scene's loader and loading bar, then runs frames and prints what changes.
 * FirstScene.Build fills each manager field of a StartupLanguageLoader with a fresh object from
 * Held, and returns the bar's LoadingController with loadStart set. Main adds a label keyed
 * txt_loading and calls Host.Step up to 3000 times while the active scene is still named Start. It
 * prints the label's text once at frame 1 and the bar's fill each time it changes, then the scene
 * it ended on.
 */
using System;
using Localization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// The first scene as the engine would load it: the loader with its managers, switched off until it
/// starts them, and the loading bar in start-up mode.
public static class FirstScene
{
    public static LoadingController Build()
    {
        var loader = new GameObject("StartupLanguageLoader").AddComponent<StartupLanguageLoader>();
        loader.FBManager = Held<FBManager>(true);
        loader.rentManager = Held<Rentmanager>(true);
        loader.weekyQuestManager = Held<WeekyQuestManager>(false);
        loader.timeEvent = Held<TimeEvent>(false);
        loader.loadLevelDesign = Held<LoadLevelDesign>(false);
        loader.loadDataJson = Held<LoadDataJson>(false);
        loader.FirebaseManager = Held<FirebaseManager>(false);
        loader.achivermentManager = Held<AchivermentManager>(false);
        loader.itemManager = Held<ItemManager>(false);
        loader.dailyQuestManager = Held<DailyQuestManager>(false);
        loader.loadController = new GameObject("LoadingBar").AddComponent<Image>().gameObject.AddComponent<LoadingController>();
        loader.loadController.loadStart = true;
        return loader.loadController;
    }

    /// <summary>
    /// When objectOff is true the object is inactive and its component enabled; when false the
    /// object is active and its component disabled.
    /// </summary>
    static T Held<T>(bool objectOff) where T : MonoBehaviour
    {
        var go = new GameObject(typeof(T).Name);
        go.SetActive(!objectOff);
        T c = go.AddComponent<T>();
        c.enabled = objectOff;
        return c;
    }
}

static class Program
{
    static void Main()
    {
        Image bar = FirstScene.Build().GetComponent<Image>();
        Text label = new GameObject("LoadingText").AddComponent<Text>();
        label.gameObject.AddComponent<LocalizedText>().key = "txt_loading";
        // Fill amounts never go below 0, so starting at -1 makes the first pass print the bar.
        float shown = -1;
        for (int frame = 0; frame < 3000 && SceneManager.GetActiveScene().name == "Start"; frame++)
        {
            Host.Step();
            if (frame == 1)
                Console.WriteLine("text: " + label.text);
            if (bar.fillAmount != shown)
                Console.WriteLine("bar: " + (shown = bar.fillAmount).ToString("0.00"));
        }
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
    }
}
