namespace GoogleMobileAds.Common {
    using AdSize = GoogleMobileAds.Api.AdSize;


    // Defines events to be used by ad formats. This allows platform-dependent implementations to
    // communicate with the common API.
    internal interface IAdListener {
        // Called when an ad is loaded.
        void FireAdLoaded();

        // Called when an ad request failed.
        void FireAdFailedToLoad(string message);

        // Called when an ad is clicked.
        void FireAdOpened();

        // Called when an ad is closing an internal browser or app store.
        void FireAdClosing();

        // Called when an ad action is completed.
        void FireAdClosed();

        // Called when the user is about to return to the application after clicking on an ad.
        void FireAdLeftApplication();
}
}
