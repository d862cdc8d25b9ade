/*
 * Keeps one ad controller alive across scenes. Start sets the static instance, starts MobileFuel,
 * loads a bottom banner and sets the AdMob interstitial to reload after each close. On each scene
 * load, the scene name is checked against two inspector lists, to show or hide the banner and to
 * show a MobileFuel interstitial.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;

public class Admob : MonoBehaviour {

    public static Admob instance;

    public string ad_banner_id;
    public string ad_interstitial_id;
    public string mobilefuel_id;
    public string[] banner_levels;
    public string[] interstitial_levels;

    private BannerView bannerView;
    private InterstitialAd interstitial;

    void Start()
    {
        // Keeping the object across scene loads lets OnLevelWasLoaded keep firing in later scenes.
        DontDestroyOnLoad(this.gameObject);
        instance = this;
        MobileFuelSDK.MobileFuelSDK_Init();
        bannerView = new BannerView(ad_banner_id, AdSize.Banner, AdPosition.Bottom);
        bannerView.LoadAd(new AdRequest.Builder().AddTestDevice("YOUR_TEST_DEVICE_ID").Build());
        interstitial = new InterstitialAd(ad_interstitial_id);
        interstitial.AdClosed += HandleAdClosed;
    }

    /// <summary>
    /// Reloading on close keeps the next AdMob interstitial ready without calling LoadInterstitial
    /// again.
    /// </summary>
    public void HandleAdClosed(object sender, System.EventArgs args)
    {
        interstitial.LoadAd(new AdRequest.Builder().AddTestDevice("YOUR_TEST_DEVICE_ID").Build());
    }
	
	void Update () {
	
	}

    public void LoadInterstitial()
    {
        interstitial.LoadAd(new AdRequest.Builder().AddTestDevice("YOUR_TEST_DEVICE_ID").Build());
    }

    public void ShowInterstitial()
    {
       MobileFuelSDK.MobileFuelSDK_ShowInterstitial(mobilefuel_id);
       MobileFuelSDK.MobileFuelSDK_GetInterstitial(mobilefuel_id);
    }

    void OnLevelWasLoaded(int level)
    {
        if (IsOnList(Application.loadedLevelName, banner_levels))
        {
            bannerView.Show();
        }
        else
        {
            bannerView.Hide();
        }

        if (IsOnList(Application.loadedLevelName, interstitial_levels))
        {
            ShowInterstitial();
        }

    }

    void OnApplicationQuit()
    {
        bannerView.Destroy();
    }

    /// <summary>
    /// Exact, case-sensitive match through string.Equals; the whole list is scanned even after a
    /// hit, and an empty list gives false.
    /// </summary>
    bool IsOnList(string str, string[] list)
    {
        bool res = false;
        foreach (string s in list)
        {
            if (s.Equals(str))
            {
                res = true;
            }
        }
        return res;
    }

}
