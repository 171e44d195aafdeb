/*
 * Starts several ad SDKs once on an object that persists across scenes, then routes game moments
 * (back press, level failed, cleared, paused) to whichever network has an interstitial ready, with
 * StartApp as the last fallback. A second instance removes itself in Awake, so the surviving
 * object keeps the SDK state. The static showInterstitial flag is set by other code and consumed
 * in Update. A nonzero RemoveAD pref suppresses every show path except rewarded ads, but never
 * blocks the hide calls. Rewarded completions arrive through HandleShowResult or
 * onAppLovinEventReceived, which only log.
 */
using System;
using UnityEngine;
using StartApp;
using UnityEngine.UI;
using admob;
using UnityEngine.Advertisements;
using Heyzap;

/// <summary>
/// Singleton that survives scene loads. It starts every ad network once and exposes static
/// show/hide calls; the shows are gated by the "RemoveAD" pref.
/// </summary>
public class ADManager : MonoBehaviour
{
    //Share
    public static AndroidJavaClass pluginClass;
    /// <summary>
    /// Java plugin handles for sharing, filled in by ShareURL and kept statically after the first
    /// share.
    /// </summary>
    public static AndroidJavaObject jObject;

    /// <summary>
    /// Request flag: Update shows the AdMob interstitial only when this is true and an ad is ready,
    /// then clears it, so a request waits until loading finishes.
    /// </summary>
    public static bool showInterstitial = false;

    void Start()
    {
        // Resets the global time scale to normal speed whenever this object starts.
        Time.timeScale = 1;
        // Persisting the object lets every SDK be initialised once rather than once per scene.
        DontDestroyOnLoad(gameObject);
        {
            //AdMob
            Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_ID", "YOUR_ADMOB_INTERSTITIAL_ID");
            // Preloads the first AdMob interstitial so that Update and the fallback chains can
            // find one ready.
            Admob.Instance().loadInterstitial();
            //SUnity
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

            //Hz
            HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
            // Fetches a Heyzap interstitial so that its IsAvailable check in the fallback chains
            // can succeed.
            HZInterstitialAd.Fetch();

            //StartApp----------------------------------------------
            StartAppWrapper.init();
            StartAppWrapper.loadAd();
            //----------------------------------------------

            AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
            AppLovin.InitializeSdk();
            AppLovin.PreloadInterstitial();
            // Registers "ApplovinRewarded" as the listener name for AppLovin callbacks, whose
            // event strings onAppLovinEventReceived parses.
            AppLovin.SetUnityAdListener("ApplovinRewarded");
            AppLovin.LoadRewardedInterstitial();

            StartAppWrapper.disableReturnAds();

            ShowBanner(2);
            ShowStartappSplash();
        }
    }

    private void Awake()
    {
        // The count includes this instance, so more than one means a persistent copy already
        // exists and this newer object destroys itself.
        if (FindObjectsOfType<ADManager>().Length > 1)
        {
            Destroy(this.gameObject);
        }
    }

    private void Update()
    {
        // GetInt returns 0 for a missing key, so ads show until RemoveAD is explicitly set to a
        // nonzero value.
        if (PlayerPrefs.GetInt("RemoveAD") == 0)
        {
            // When the flag is false or no ad is ready, a load is requested on every frame.
            if (ADManager.showInterstitial && Admob.Instance().isInterstitialReady())
            {
                Admob.Instance().showInterstitial();
                // Reloads immediately after showing so the next request can find an interstitial
                // ready.
                Admob.Instance().loadInterstitial();
                ADManager.showInterstitial = false;
            }
            else
            {
                Admob.Instance().loadInterstitial();
            }
        }
    }

    public static void ShareURL()
    { 
        // Uses the Android Java bridge to get the plugin's singleton through its static "instance"
        // method. It then passes the product name and a store link, separated by a newline, to
        // ShareOnClick.
        pluginClass = new AndroidJavaClass("com.myplugin.test.ShareClass");
        jObject = pluginClass.CallStatic<AndroidJavaObject>("instance");
        jObject.Call("ShareOnClick", Application.productName+"\nhttps://play.google.com/store/apps/details?id=com.example.app");
    }

    public static void HideAllADS()
    {
        // Removes all four native banners by the same keys the Show methods register, plus the
        // default banner; none of these removals checks RemoveAD.
        HideNativeBanner("SL");
        HideNativeBanner("SR");
        HideNativeBanner("M");
        HideNativeBanner("L");
        HideBanner();
    }
    
    public static void ShowStartappSplash() {
        if (PlayerPrefs.GetInt("RemoveAD") == 0) {
            // Shows the splash with a landscape BLAZE configuration, then calls showSplash a
            // second time with no configuration.
            StartAppWrapper.showSplash(
            new StartAppWrapper.SplashConfig()
                .setTheme(StartAppWrapper.SplashConfig.Theme.BLAZE)
                .setOrientation(StartAppWrapper.SplashConfig.Orientation.LANDSCAPE)
            );
            StartAppWrapper.showSplash();
        }
    }
    public static void ShowBanner(int pos)
    {
        if (PlayerPrefs.GetInt("RemoveAD") == 0)
        {
            // The "defaultBanner" key is what HideBanner uses to remove this banner.
            Admob.Instance().showBannerRelative(AdSize.Banner, pos, 0, "defaultBanner");
        }
    }

    public static void HideBanner()
    {
        Admob.Instance().removeBanner("defaultBanner");
    }

    public static void ShowNativeBannerSmallLeft(int pos)
    {
        if (PlayerPrefs.GetInt("RemoveAD") == 0)
        {
            // Native banners are all 280 wide, with heights 80 (SL, SR), 132 (M) and 250 (L); each
            // key string is the handle later passed to HideNativeBanner.
            Admob.Instance().showNativeBannerRelative(new AdSize(280, 80), pos, 0, "", "SL");
        }
    }
    public static void ShowNativeBannerSmallRight(int pos)
    {
        if (PlayerPrefs.GetInt("RemoveAD") == 0)
        {
            Admob.Instance().showNativeBannerRelative(new AdSize(280, 80), pos, 0, "", "SR");
        }
    }

    public static void ShowNativeBannerMedium(int pos)
    {
        if (PlayerPrefs.GetInt("RemoveAD") == 0)
        {
            Admob.Instance().showNativeBannerRelative(new AdSize(280, 132), pos, 0, "", "M");
        }
    }

    public static void ShowNativeBannerLarge(int pos)
    {
        if (PlayerPrefs.GetInt("RemoveAD") == 0)
        {
            Admob.Instance().showNativeBannerRelative(new AdSize(280, 250), pos, 0, "", "L");
        }
    }

    public static void HideNativeBanner(string instance)
    {
        Admob.Instance().removeNativeBanner(instance);
    }

    public static void BackPress()
    {
        if (PlayerPrefs.GetInt("RemoveAD") == 0)
        {
            // Back-press order is Unity Ads, then AppLovin (preloaded again after showing), then
            // Heyzap, then StartApp; AdMob is not tried on this path.
            if (Advertisement.IsReady()) Advertisement.Show();
            else if (AppLovin.HasPreloadedInterstitial()) { AppLovin.ShowInterstitial(); AppLovin.PreloadInterstitial(); }
            else if(HZInterstitialAd.IsAvailable()) HZInterstitialAd.Show();
            else
            {
                StartAppWrapper.showAd();
                StartAppWrapper.loadAd();
            }
        }
    }

    public static void RateUS()
    {
        // Builds the store page address from the app's bundle identifier.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
    }
    
    public static void MoreGameFHGFF()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer+One");
    }

    public static void MoreGameSGInc()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer+Two");
    }

    public static void MoreGameGSS()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer+Three");
    } 
    
    public static void MoreGameOBG()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer+Four");
    }

    public static void Failed()
    {
        if (PlayerPrefs.GetInt("RemoveAD") == 0){
            // Failed tries Heyzap first, then Unity Ads, AppLovin, AdMob and finally StartApp,
            // which reloads after each show.
            if (Heyzap.HZInterstitialAd.IsAvailable())Heyzap.HZInterstitialAd.Show();
            else if (Advertisement.IsReady()) Advertisement.Show();
            else if (AppLovin.HasPreloadedInterstitial()) { AppLovin.ShowInterstitial(); AppLovin.PreloadInterstitial(); }
            else if (Admob.Instance().isInterstitialReady()) Admob.Instance().showInterstitial();
            else
            {
                StartAppWrapper.showAd();
                StartAppWrapper.loadAd();
            }
        }
    }

    public static void Cleared()
    {
        if (PlayerPrefs.GetInt("RemoveAD") == 0){
                // Cleared uses the order Unity Ads, AppLovin, Heyzap, AdMob, StartApp; only the
                // AppLovin and StartApp branches request a new ad after showing.
                if (Advertisement.IsReady()) Advertisement.Show();
                else if (AppLovin.HasPreloadedInterstitial()) { AppLovin.ShowInterstitial(); AppLovin.PreloadInterstitial(); }
                else if (Heyzap.HZInterstitialAd.IsAvailable()) Heyzap.HZInterstitialAd.Show();

                else if (Admob.Instance().isInterstitialReady()) Admob.Instance().showInterstitial();
            else
            {
                StartAppWrapper.showAd();
                StartAppWrapper.loadAd();
            }
        }
    }

    public static void Paused()
    {
        if (PlayerPrefs.GetInt("RemoveAD") == 0){
            // Paused follows the same order as Cleared.
            if (Advertisement.IsReady()) Advertisement.Show();
            else if (AppLovin.HasPreloadedInterstitial()) { AppLovin.ShowInterstitial(); AppLovin.PreloadInterstitial(); }
            else if (Heyzap.HZInterstitialAd.IsAvailable()) Heyzap.HZInterstitialAd.Show();
            else if (Admob.Instance().isInterstitialReady()) Admob.Instance().showInterstitial();
            else
            {
                StartAppWrapper.showAd();
                StartAppWrapper.loadAd();
            }
        }
    }
    public void ShowRewardedAd()
    {
        // Not gated by RemoveAD. It fetches a Heyzap rewarded ad before checking, then tries the
        // Unity "rewardedVideo" placement, AppLovin and Heyzap in turn; if none is ready, nothing
        // is shown.
        HZIncentivizedAd.Fetch();
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else if (AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();
        }
        else if (HZIncentivizedAd.IsAvailable())
        {
            HZIncentivizedAd.Show();
        }
    }
    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            // Only a finished view reaches the reward branch; skipped or failed results match no
            // case and do nothing.
            case ShowResult.Finished:
                {
                    Debug.Log("Give Reward");
                    break;
                }
        }
    }
    void onAppLovinEventReceived(string ev)
    {
        // Events are matched by substring, and the first matching branch wins.
        if (ev.Contains("REWARDAPPROVEDINFO"))
        {
            Debug.Log("give reward");
        }
        else if (ev.Contains("LOADEDREWARDED"))
        {
            Debug.Log("A rewarded video was successfully loaded.");
        }
        else if (ev.Contains("LOADREWARDEDFAILED"))
        {
            Debug.Log("A rewarded video failed to load.");
        }
        else if (ev.Contains("HIDDENREWARDED"))
        {
            // A rewarded video was closed.  Preload the next rewarded video.
            Debug.Log("A rewarded video was closed.  Preload the next rewarded video.");
            // Reloading after close lets the next ShowRewardedAd find AppLovin ready.
            AppLovin.LoadRewardedInterstitial();
        }
    }
}
