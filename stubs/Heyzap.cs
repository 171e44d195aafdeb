// Stand-in for the Heyzap SDK: only the members that ADManager.cs calls. It reaches no ad service.
using System;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;

        /// <summary>
        /// The publisher id and flags are ignored here, while the Heyzap SDK starts with them.
        /// </summary>
        public static void Start(string publisherId, int flags) => Console.WriteLine("Heyzap started");
    }

    public static class HZInterstitialAd
    {
        public static void Fetch() => StandInAds.Load("Heyzap interstitial");
        public static bool IsAvailable() => StandInAds.IsLoaded("Heyzap interstitial");
        public static void Show() => StandInAds.Show("Heyzap interstitial");
    }

    public static class HZIncentivizedAd
    {
        public static void Fetch() => StandInAds.Load("Heyzap incentivized");
        public static bool IsAvailable() => StandInAds.IsLoaded("Heyzap incentivized");
        public static void Show() => StandInAds.Show("Heyzap incentivized");
    }
}
