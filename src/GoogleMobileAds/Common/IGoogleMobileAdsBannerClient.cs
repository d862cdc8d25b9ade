namespace GoogleMobileAds.Common {
    using GoogleMobileAds.Api;
using AdSize = GoogleMobileAds.Api.AdSize;
    
    // Defines IGoogleMobileAdsBannerClient which handles communication between the common API and
    // platform-dependent API implementations.
    //
    // The common API may not cover all cases. Add overloads here for functionality that's not yet
    // implemented in the common API. The API package will handle the communication between the
    // client implementation (Android, iOS, ...) and the Unity implementation.
    internal interface IGoogleMobileAdsBannerClient {
        // Creates an instance of a banner client.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads an ad.
        void LoadAd(AdRequest request);

        // Shows the banner ad.
        void ShowBannerView();

        // Hides the banner ad.
        void HideBannerView();

        // Destroys a banner ad.
        void DestroyBannerView();

    }
}
