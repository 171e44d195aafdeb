// Stand-in for the Unity Ads SDK: only the members that ADManager.cs calls. It reaches no ad service.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static void Initialize(string gameId)
        {
            Console.WriteLine("Unity Ads started");
            StandInAds.Load("Unity Ads video");
            StandInAds.Load("Unity Ads rewardedVideo");
        }

        public static bool IsReady(string placementId = "video") => StandInAds.IsLoaded("Unity Ads " + placementId);

        public static void Show(string placementId = "video", ShowOptions options = null)
        {
            if (StandInAds.Show("Unity Ads " + placementId)) options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
