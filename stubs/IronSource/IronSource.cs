// Stand-in for the ironSource mediation SDK (IronSource.Agent, IronSourceAdUnits, IronSourceError,
// IronSourcePlacement). There is no ad network: a rewarded video or an interstitial is there only
// once the host makes one ready (rewardedVideoReady, interstitialReady); showing takes it, and it
// then plays through IronSourceEvents as a watched ad does. Loading finds no ad (load failed).
public class IronSource
{
    public static readonly IronSource Agent = new IronSource();

    public bool rewardedVideoReady;
    public bool interstitialReady;

    public void validateIntegration()
    {
    }

    public void init(string appKey, params string[] adUnits)
    {
    }

    public void shouldTrackNetworkState(bool track)
    {
    }

    public void onApplicationPause(bool isPaused)
    {
    }

    public bool isRewardedVideoAvailable()
    {
        return rewardedVideoReady;
    }

    public void showRewardedVideo(string placementName)
    {
        bool ready = rewardedVideoReady;
        rewardedVideoReady = false;
        IronSourceEvents.PlayRewardedVideo(ready);
    }

    public bool isInterstitialReady()
    {
        return interstitialReady;
    }

    public void loadInterstitial()
    {
        IronSourceEvents.LoadInterstitial(interstitialReady);
    }

    public void showInterstitial()
    {
        bool ready = interstitialReady;
        interstitialReady = false;
        IronSourceEvents.PlayInterstitial(ready);
    }
}

public static class IronSourceAdUnits
{
    public const string REWARDED_VIDEO = "rewardedvideo";
}

public class IronSourceError
{
}

public class IronSourcePlacement
{
}
