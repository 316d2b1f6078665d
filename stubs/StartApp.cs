// Stand-in for the StartApp ad banner; the ad service is not rebuilt: it prints the banner it would show.
using System;

namespace StartApp;

public class StartAppWrapper
{
    public enum BannerType { AUTOMATIC }
    public enum BannerPosition { BOTTOM }

    public static void init() { }

    public static void addBanner(BannerType type, BannerPosition position) => Console.WriteLine("banner " + type + " at " + position);
}
