// Stand-in for the appnext Android ad plug-in: no popup is served, the call prints what it did.
using System;

public static class appnextAndroid
{
    public static void showPopupInActivity(string placement_id) { Console.WriteLine("appnext: popup " + placement_id); }
}
