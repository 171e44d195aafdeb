// Stand-in for the StartApp SDK: only the members that ADManager.cs calls. It reaches no ad service.
using System;

namespace StartApp
{
    public static class StartAppWrapper
    {
        public static void init() => Console.WriteLine("StartApp started");

        public static void loadAd() => StandInAds.Load("StartApp ad");

        public static void showAd() => StandInAds.Show("StartApp ad");

        /// <summary>
        /// This is empty here, while in the StartApp SDK it turns off return ads.
        /// </summary>
        public static void disableReturnAds() { }

        public static void showSplash(SplashConfig config = null) =>
            Console.WriteLine("StartApp splash" + (config == null ? "" : $" {config.theme} {config.orientation}"));

        public class SplashConfig
        {
            public enum Theme { BLAZE }
            public enum Orientation { LANDSCAPE }
            internal Theme theme;
            internal Orientation orientation;

            public SplashConfig setTheme(Theme theme) { this.theme = theme; return this; }

            public SplashConfig setOrientation(Orientation orientation) { this.orientation = orientation; return this; }
        }
    }
}
