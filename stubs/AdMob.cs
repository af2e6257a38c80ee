// Stand-in for the AdMob Android plugin: no network; it reports what it does and keeps whether a banner shows.
using System;

public enum AdMobAndroidAd { SMART_BANNER }

public enum AdMobAdPlacement { BOTTOM_CENTER }

public static class AdMobAndroid
{
    public static bool shown;

    public static void createBanner(string unitId, AdMobAndroidAd type, AdMobAdPlacement placement)
    {
        shown = true;
        Console.WriteLine("banner " + type + " at " + placement);
    }

    public static void destroyBanner()
    {
        shown = false;
        Console.WriteLine("banner destroyed");
    }
}
