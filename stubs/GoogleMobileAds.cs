// Stand-in for the Google Mobile Ads plug-in's API (the part that src/GoogleMobileAds lacks): no ads
// are served, each call prints what it did.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        public readonly List<string> test_devices = new List<string>();

        public class Builder
        {
            readonly AdRequest request = new AdRequest();

            public Builder AddTestDevice(string device_id)
            {
                request.test_devices.Add(device_id);
                return this;
            }

            public AdRequest Build() { return request; }
        }
    }

    public class BannerView
    {
        readonly string ad_unit_id;

        public BannerView(string ad_unit_id, AdSize size, AdPosition position)
        {
            this.ad_unit_id = ad_unit_id;
            Console.WriteLine("admob: banner " + ad_unit_id + " created at " + position);
        }

        public void LoadAd(AdRequest request) { Console.WriteLine("admob: banner " + ad_unit_id + " loads an ad"); }
        public void Show() { Console.WriteLine("admob: banner " + ad_unit_id + " shown"); }
        public void Hide() { Console.WriteLine("admob: banner " + ad_unit_id + " hidden"); }
        public void Destroy() { Console.WriteLine("admob: banner " + ad_unit_id + " destroyed"); }
    }

    public class InterstitialAd
    {
        readonly string ad_unit_id;

        /// <summary>
        /// Nothing in this stub raises AdClosed, because no ad is ever loaded or shown; the plug-in
        /// raises it when a shown interstitial is closed.
        /// </summary>
        public event EventHandler<EventArgs> AdClosed;

        public InterstitialAd(string ad_unit_id)
        {
            this.ad_unit_id = ad_unit_id;
            Console.WriteLine("admob: interstitial " + ad_unit_id + " created");
        }

        public void LoadAd(AdRequest request) { Console.WriteLine("admob: interstitial " + ad_unit_id + " loads an ad"); }
    }
}
