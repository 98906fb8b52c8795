// Stand-in for the Google Mobile Ads SDK (not Google's code): there is no ad network here, so a
// requested ad counts as loaded at once and showing it prints one line.
using System;

namespace GoogleMobileAds.Api {
    public class AdRequest {
        public class Builder {
            public AdRequest Build() {
                return new AdRequest();
            }
        }
    }

    public class InterstitialAd {
        string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) {
            this.adUnitId = adUnitId;
        }
        public void LoadAd(AdRequest request) {
            loaded = true;
        }
        public bool IsLoaded() {
            return loaded;
        }
        public void Show() {
            Console.WriteLine("[AdMob stand-in] interstitial shown: " + adUnitId);
        }
    }

    public class AdSize {
    }

    public class AdFailedToLoadEventArgs : EventArgs {
    }

    public class CustomNativeEventArgs : EventArgs {
    }
}
