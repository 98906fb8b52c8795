// Stand-in for the Chartboost SDK (not Chartboost's code): there is no ad network here, so a cache
// request is filled at once once the SDK is started, and showing a cached interstitial prints one line.
using System;

namespace ChartboostSDK {
    public static class Chartboost {
        static string appId;
        static bool cached;

        public static void CreateWithAppId(string id, string appSignature) {
            appId = id;
        }
        public static void CacheInterstitial() {
            cached = appId != null;
        }
        public static bool HasInterstitial() {
            return cached;
        }
        public static void ShowInterstitial() {
            if (!cached) return;
            cached = false;
            Console.WriteLine("[Chartboost stand-in] interstitial shown: " + appId);
        }
    }
}
