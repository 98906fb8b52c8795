using System;

namespace GoogleMobileAds.Common
{

    // Interface for communication between google mobile ads .NET and unity plugins.
    // Not for external use.
    internal interface IAdLoaderClient
    {
        /// <summary>
        /// Raised when a request for an ad fails.
        /// </summary>
        event EventHandler<GoogleMobileAds.Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Raised when the Custom Ad is loaded.
        /// </summary>
        event EventHandler<GoogleMobileAds.Api.CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Loads the ad loader.
        /// </summary>
        /// <param name="request">The Request object to be used to load the ad.</param>
        void LoadAd(GoogleMobileAds.Api.AdRequest request);
    }
}
