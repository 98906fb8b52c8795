using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{

    // Interface for communication between google mobile ads .NET and unity plugins.
    // Not for external use.
    internal interface IBannerClient
    {
        event EventHandler<EventArgs> OnAdLoaded;
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<EventArgs> OnAdOpening;
        event EventHandler<EventArgs> OnAdClosed;
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Places the banner at a preset AdPosition; the overload below takes x and y instead.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Places the banner at explicit x and y coordinates instead of a preset position.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
