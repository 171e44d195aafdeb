// Stand-in for the AppLovin SDK: only the members that ADManager.cs calls. It reaches no ad service;
// its events go to the listener GameObject's onAppLovinEventReceived, as the SDK's do.
using System;
using UnityEngine;

public static class AppLovin
{
    static string listener;

    public static void SetSdkKey(string sdkKey) { }

    public static void InitializeSdk() => Console.WriteLine("AppLovin started");

    public static void PreloadInterstitial() => StandInAds.Load("AppLovin interstitial");

    public static bool HasPreloadedInterstitial() => StandInAds.IsLoaded("AppLovin interstitial");

    public static void ShowInterstitial() => StandInAds.Show("AppLovin interstitial");

    public static void SetUnityAdListener(string gameObjectName) => listener = gameObjectName;

    public static void LoadRewardedInterstitial()
    {
        StandInAds.Load("AppLovin rewarded");
        Send("LOADEDREWARDED");
    }

    public static bool IsIncentInterstitialReady() => StandInAds.IsLoaded("AppLovin rewarded");

    public static void ShowRewardedInterstitial()
    {
        if (!StandInAds.Show("AppLovin rewarded")) return;
        Send("REWARDAPPROVEDINFO");
        Send("HIDDENREWARDED");
    }

    static void Send(string ev) => GameObject.Find(listener)?.SendMessage("onAppLovinEventReceived", ev);
}
