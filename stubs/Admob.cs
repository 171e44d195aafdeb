// Stand-in for the AdMob plugin: only the members that ADManager.cs calls. It reaches no ad service.
using System;

namespace admob
{
    public class AdSize
    {
        public static AdSize Banner = new AdSize(320, 50);
        int width, height;

        public AdSize(int width, int height) { this.width = width; this.height = height; }

        public override string ToString() => width + "x" + height;
    }

    public class Admob
    {
        static Admob instance = new Admob();

        public static Admob Instance() => instance;

        /// <summary>
        /// Both ad unit ids are ignored here, while the real plugin uses them for its banner and
        /// interstitial requests.
        /// </summary>
        public void initAdmob(string bannerId, string interstitialId) => Console.WriteLine("AdMob started");

        public void loadInterstitial() => StandInAds.Load("AdMob interstitial");

        public bool isInterstitialReady() => StandInAds.IsLoaded("AdMob interstitial");

        public void showInterstitial() => StandInAds.Show("AdMob interstitial");

        public void showBannerRelative(AdSize size, int position, int marginY, string instanceName) =>
            Console.WriteLine($"AdMob banner {size} at position {position}: {instanceName}");

        public void removeBanner(string instanceName) => Console.WriteLine("AdMob banner removed: " + instanceName);

        public void showNativeBannerRelative(AdSize size, int position, int marginY, string adId, string instanceName) =>
            Console.WriteLine($"AdMob native banner {size} at position {position}: {instanceName}");

        public void removeNativeBanner(string instanceName) => Console.WriteLine("AdMob native banner removed: " + instanceName);
    }
}
