// Stand-in for the MobileFuel ad SDK: no ads are served, each call prints what it did.
using System;

public static class MobileFuelSDK
{
    public static void MobileFuelSDK_Init() { Console.WriteLine("mobilefuel: init"); }
    public static void MobileFuelSDK_ShowInterstitial(string id) { Console.WriteLine("mobilefuel: show interstitial " + id); }
    public static void MobileFuelSDK_GetInterstitial(string id) { Console.WriteLine("mobilefuel: fetch interstitial " + id); }
}
