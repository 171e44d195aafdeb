// Stand-in bookkeeping shared by the ad-SDK stand-ins, which reach no ad service: which ads are loaded.
// Loading marks an ad loaded; showing one prints a line and marks it not loaded; with none loaded,
// nothing is shown.
using System;
using System.Collections.Generic;

public static class StandInAds
{
    // Each loaded ad as "network kind"; tests set it to steer the waterfalls.
    public static HashSet<string> Loaded = new HashSet<string>();

    public static void Load(string ad) => Loaded.Add(ad);

    public static bool IsLoaded(string ad) => Loaded.Contains(ad);

    public static bool Show(string ad)
    {
        if (!Loaded.Remove(ad)) return false;
        Console.WriteLine("Show " + ad);
        return true;
    }
}
