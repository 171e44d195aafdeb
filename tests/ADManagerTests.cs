using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test joins the manager as the start does and reads what the stand-ins and Debug.Log print.
public class ADManagerTests
{
    StringWriter output = new StringWriter();
    GameObject managerObject;
    ADManager manager;

    public ADManagerTests()
    {
        // Without this, FindObjectsOfType would still return managers from earlier tests, and the
        // count at the end of StartStartsEveryNetworkOnce would fail.
        foreach (var old in UnityEngine.Object.FindObjectsOfType<ADManager>()) UnityEngine.Object.Destroy(old.gameObject);
        PlayerPrefs.SetInt("RemoveAD", 0);
        // Zero here lets StartStartsEveryNetworkOnce see that Start sets the scale back to 1.
        Time.timeScale = 0;
        ADManager.showInterstitial = false;
        Application.productName = "Test Game";
        Application.bundleIdentifier = "com.test.game";
        StandInAds.Loaded.Clear();
        Console.SetOut(output);
        managerObject = new GameObject("ApplovinRewarded");
        manager = managerObject.AddComponent<ADManager>();
        managerObject.SendMessage("Start");
    }

    /// <summary>
    /// Clears the writer first, so the result holds only what this call printed, and an expected ""
    /// means it printed nothing.
    /// </summary>
    string Run(Action call)
    {
        output.GetStringBuilder().Clear();
        call();
        return output.ToString().Trim();
    }

    // Loads only these ads, so a waterfall's choice shows.
    void Load(params string[] ads) => StandInAds.Loaded = ads.ToHashSet();

    // Each network in turn is the first one loaded; AppLovin and StartApp load again after showing.
    void Waterfall(Action call, params string[] order)
    {
        // With order A, B, C, round 0 loads A, B and C and expects A; round 1 loads B and C and
        // expects B; so each network must outrank every later one.
        for (int i = 0; i < order.Length; i++)
        {
            Load(order.Skip(i).ToArray());
            // Adding "\n" to both sides makes the expected text match the whole first line, not
            // just its beginning.
            Assert.StartsWith("Show " + order[i] + "\n", Run(call) + "\n");
            // Showing removes an ad from the set, so it is loaded again here only if the manager
            // reloads it after the show.
            Assert.Equal(order[i] is "AppLovin interstitial" or "AppLovin rewarded" or "StartApp ad", StandInAds.IsLoaded(order[i]));
        }
    }

    [Fact]
    public void StartStartsEveryNetworkOnce()
    {
        var started = output.ToString();
        Assert.Equal(1, Time.timeScale);
        foreach (var network in new[] { "AdMob", "Unity Ads", "Heyzap", "StartApp", "AppLovin" }) Assert.Contains(network + " started", started);
        // Order sorts by name, so the set must hold exactly these preloads, including Unity Ads'
        // two placements.
        Assert.Equal(new[] { "AdMob interstitial", "AppLovin interstitial", "AppLovin rewarded", "Heyzap interstitial", "StartApp ad", "Unity Ads rewardedVideo", "Unity Ads video" }, StandInAds.Loaded.Order());
        Assert.Contains("AdMob banner 320x50 at position 2: defaultBanner", started);
        Assert.Contains("StartApp splash BLAZE LANDSCAPE", started);
        // A second manager on another object must leave only the first one alive.
        new GameObject("Second").AddComponent<ADManager>();
        Assert.Equal(new[] { manager }, UnityEngine.Object.FindObjectsOfType<ADManager>());
    }

    [Fact]
    public void PendingInterstitialWaitsForAReadyOne()
    {
        Load();
        ADManager.showInterstitial = true;
        // Nothing shows, but this Update must have loaded the AdMob interstitial, since the next
        // one shows it.
        Assert.Equal("", Run(() => managerObject.SendMessage("Update")));
        Assert.True(ADManager.showInterstitial);
        Assert.Equal("Show AdMob interstitial", Run(() => managerObject.SendMessage("Update")));
        Assert.False(ADManager.showInterstitial);
        Assert.True(StandInAds.IsLoaded("AdMob interstitial"));
    }

    [Fact]
    public void BannerShowsAndHides()
    {
        Assert.Equal("AdMob banner 320x50 at position 1: defaultBanner", Run(() => ADManager.ShowBanner(1)));
        Assert.Equal("AdMob banner removed: defaultBanner", Run(ADManager.HideBanner));
    }

    [Fact]
    public void NativeBannersShowAndHideByInstanceName()
    {
        Assert.Equal("AdMob native banner 280x80 at position 0: SL", Run(() => ADManager.ShowNativeBannerSmallLeft(0)));
        Assert.Equal("AdMob native banner 280x80 at position 1: SR", Run(() => ADManager.ShowNativeBannerSmallRight(1)));
        Assert.Equal("AdMob native banner 280x132 at position 2: M", Run(() => ADManager.ShowNativeBannerMedium(2)));
        Assert.Equal("AdMob native banner 280x250 at position 3: L", Run(() => ADManager.ShowNativeBannerLarge(3)));
        Assert.Equal("AdMob native banner removed: M", Run(() => ADManager.HideNativeBanner("M")));
        // HideAllADS still removes M, which was hidden just before, and it removes the native
        // banners in the order shown before the default banner.
        var removed = Run(ADManager.HideAllADS).Replace("AdMob native banner removed: ", "");
        Assert.Equal("SL\nSR\nM\nL\nAdMob banner removed: defaultBanner", removed);
    }

    [Fact]
    public void StartappSplashShows() =>
        Assert.Equal("StartApp splash BLAZE LANDSCAPE\nStartApp splash", Run(ADManager.ShowStartappSplash));

    [Fact]
    public void BackPressTakesTheFirstReadyNetwork() =>
        Waterfall(ADManager.BackPress, "Unity Ads video", "AppLovin interstitial", "Heyzap interstitial", "StartApp ad");

    [Fact]
    public void LevelEndsTakeTheirOwnOrder()
    {
        Waterfall(ADManager.Failed, "Heyzap interstitial", "Unity Ads video", "AppLovin interstitial", "AdMob interstitial", "StartApp ad");
        Waterfall(ADManager.Cleared, "Unity Ads video", "AppLovin interstitial", "Heyzap interstitial", "AdMob interstitial", "StartApp ad");
        Waterfall(ADManager.Paused, "Unity Ads video", "AppLovin interstitial", "Heyzap interstitial", "AdMob interstitial", "StartApp ad");
    }

    [Fact]
    public void RewardedVideoRewardsOnlyAFinishedOne()
    {
        Waterfall(manager.ShowRewardedAd, "Unity Ads rewardedVideo", "AppLovin rewarded", "Heyzap incentivized");
        Load("Unity Ads rewardedVideo");
        // A Unity Ads show that finishes gives the reward.
        Assert.Equal("Show Unity Ads rewardedVideo\nGive Reward", Run(manager.ShowRewardedAd));
        // A skipped result prints nothing, so it gives no reward.
        Assert.Equal("", Run(() => managerObject.SendMessage("HandleShowResult", ShowResult.Skipped)));
        Load("AppLovin rewarded");
        Assert.Equal("Show AppLovin rewarded\ngive reward\nA rewarded video was closed.  Preload the next rewarded video.\n" +
            "A rewarded video was successfully loaded.", Run(manager.ShowRewardedAd));
        Assert.Equal("A rewarded video failed to load.", Run(() => managerObject.SendMessage("onAppLovinEventReceived", "LOADREWARDEDFAILED")));
    }

    [Fact]
    public void ShareURLHandsThePluginTheNameAndLink() =>
        Assert.EndsWith("ShareOnClick(Test Game\nhttps://play.google.com/store/apps/details?id=com.example.app)", Run(ADManager.ShareURL));

    [Fact]
    public void StoreLinksOpen()
    {
        Assert.Equal("OpenURL https://play.google.com/store/apps/details?id=com.test.game", Run(ADManager.RateUS));
        var pages = Run(() => { ADManager.MoreGameFHGFF(); ADManager.MoreGameSGInc(); ADManager.MoreGameGSS(); ADManager.MoreGameOBG(); });
        // Stripping the shared developer-page prefix leaves the four page suffixes in call order.
        Assert.Equal("One\nTwo\nThree\nFour", pages.Replace("OpenURL https://play.google.com/store/apps/developer?id=Example+Developer+", ""));
    }

    [Fact]
    public void RemoveADStopsEveryAd()
    {
        // With RemoveAD at 1, no call here prints anything, including the pending interstitial on
        // Update.
        PlayerPrefs.SetInt("RemoveAD", 1);
        ADManager.showInterstitial = true;
        Assert.Equal("", Run(() =>
        {
            ADManager.ShowBanner(1);
            ADManager.ShowNativeBannerLarge(0);
            ADManager.ShowStartappSplash();
            ADManager.BackPress();
            ADManager.Failed();
            ADManager.Cleared();
            ADManager.Paused();
            managerObject.SendMessage("Update");
        }));
        // Banners shown before the purchase still hide.
        Assert.EndsWith("L\nAdMob banner removed: defaultBanner", Run(ADManager.HideAllADS));
    }
}
