using System.Collections.Generic;

namespace TordeFen
{
    /// <summary>
    /// The ad settings read from the config host; a field the host leaves out keeps its default.
    /// interAds are the store links of the maker's own games, shown in turn as in-house ads.
    /// </summary>
    public class CrossAdsConfig
    {
        public int abiServerGlobalPercentage;
        public bool enableHourseVideoAd;
        public int maxDelayCountToEnableShowAd = 3;
        public int syncSaveGameDurcation;
        public List<string> interAds = new List<string>();
        public float[] combatPowerPvPRanges = { 2000, 5000, 10000, 20000 };

        public bool offCountSaveMe;
    }
}
