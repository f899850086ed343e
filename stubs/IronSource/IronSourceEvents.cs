// Stand-in for the ironSource mediation SDK's IronSourceEvents: the static ad events, raised in the
// order a watched ad raises them. A rewarded video is on screen for 30 seconds and an interstitial
// for 5 (real time, so a paused game does not stop them). Handlers on objects already destroyed
// (an earlier scene of the host) are skipped.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IronSourceEvents : MonoBehaviour
{
    public static event Action onInterstitialAdReadyEvent;
    public static event Action<IronSourceError> onInterstitialAdLoadFailedEvent;
    public static event Action onInterstitialAdShowSucceededEvent;
    public static event Action<IronSourceError> onInterstitialAdShowFailedEvent;
    public static event Action onInterstitialAdClickedEvent;
    public static event Action onInterstitialAdOpenedEvent;
    public static event Action onInterstitialAdClosedEvent;

    public static event Action onRewardedVideoAdOpenedEvent;
    public static event Action onRewardedVideoAdClosedEvent;
    public static event Action<bool> onRewardedVideoAvailabilityChangedEvent;
    public static event Action onRewardedVideoAdStartedEvent;
    public static event Action onRewardedVideoAdEndedEvent;
    public static event Action<IronSourcePlacement> onRewardedVideoAdRewardedEvent;
    public static event Action<IronSourceError> onRewardedVideoAdShowFailedEvent;

    static IronSourceEvents player;

    static IronSourceEvents Player
    {
        get
        {
            if (player == null)
            {
                player = new GameObject("IronSourceEvents").AddComponent<IronSourceEvents>();
                DontDestroyOnLoad(player.gameObject);
            }
            return player;
        }
    }

    /// <summary>
    /// Unlike the SDK, which invokes each event's delegate directly, handlers are filtered first. A
    /// target that is a destroyed Unity object compares equal to null through Unity's overloaded
    /// ==, so it is dropped. Static handlers and plain C# targets are kept.
    /// </summary>
    static IEnumerable<T> Live<T>(T handlers) where T : Delegate
    {
        if (handlers == null) yield break;
        foreach (Delegate d in handlers.GetInvocationList())
            if (!(d.Target is UnityEngine.Object o) || o != null) yield return (T)d;
    }

    internal static void LoadInterstitial(bool ready)
    {
        if (ready)
            foreach (Action h in Live(onInterstitialAdReadyEvent)) h();
        else
            foreach (Action<IronSourceError> h in Live(onInterstitialAdLoadFailedEvent)) h(new IronSourceError());
    }

    internal static void PlayInterstitial(bool ready)
    {
        if (!ready)
        {
            foreach (Action<IronSourceError> h in Live(onInterstitialAdShowFailedEvent)) h(new IronSourceError());
            return;
        }
        foreach (Action h in Live(onInterstitialAdOpenedEvent)) h();
        foreach (Action h in Live(onInterstitialAdShowSucceededEvent)) h();
        Player.StartCoroutine(CloseAfter(5, () =>
        {
            foreach (Action h in Live(onInterstitialAdClosedEvent)) h();
        }));
    }

    internal static void PlayRewardedVideo(bool ready)
    {
        if (!ready)
        {
            foreach (Action<IronSourceError> h in Live(onRewardedVideoAdShowFailedEvent)) h(new IronSourceError());
            return;
        }
        foreach (Action h in Live(onRewardedVideoAdOpenedEvent)) h();
        foreach (Action h in Live(onRewardedVideoAdStartedEvent)) h();
        foreach (Action<bool> h in Live(onRewardedVideoAvailabilityChangedEvent)) h(false);
        Player.StartCoroutine(CloseAfter(30, () =>
        {
            foreach (Action h in Live(onRewardedVideoAdEndedEvent)) h();
            foreach (Action<IronSourcePlacement> h in Live(onRewardedVideoAdRewardedEvent)) h(new IronSourcePlacement());
            foreach (Action h in Live(onRewardedVideoAdClosedEvent)) h();
        }));
    }

    static IEnumerator CloseAfter(float seconds, Action close)
    {
        yield return new WaitForSecondsRealtime(seconds);
        close();
    }
}
