namespace GoogleMobileAds.Common {
    using GoogleMobileAds.Api;
using AdSize = GoogleMobileAds.Api.AdSize;
    
    // Defines IGoogleMobileAdsInterstitialClient which handles communication between the common API and
    // platform-dependent API implementations.
    //
    // The common API may not cover all cases. Add overloads here for functionality that's not yet
    // implemented in the common API. The API package will handle the communication between the
    // client implementation (Android, iOS, ...) and the Unity implementation.
    internal interface IGoogleMobileAdsInterstitialClient {
        // Creates an interstitial ad.
        void CreateInterstitialAd(string adUnitId);

        // Loads an ad.
        void LoadAd(AdRequest request);

        // Checks whether the interstitial ad is loaded.
        bool IsLoaded();

        // Shows the interstitial ad.
        void ShowInterstitial();

        // Destroys the interstitial ad.
        void DestroyInterstitial();
    }
}
