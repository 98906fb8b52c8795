/*
 * Shows a full-screen ad from a Google Mobile Ads interstitial or from ChartboostHandler on every
 * fifth call of NastepnyFullScreen, counting the one made in Start.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class Reklama : MonoBehaviour {

    private const string bannerID = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
    private const string fullScreenID = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
    private InterstitialAd interstitial;
    private int kiedyWyswietlicFull;

    ChartboostHandler chartboostHandler;
    string Chartboost_App_ID = "YOUR_CHARTBOOST_APP_ID";
    string Chartboost_App_Signature = "YOUR_CHARTBOOST_APP_SIGNATURE";
    
    private int poIluRazachWyswietlicFull = 5;

    string wystarczyTRR = "w";

    void Start() {
        interstitial = new InterstitialAd(fullScreenID);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
        chartboostHandler = gameObject.AddComponent<ChartboostHandler>();
        chartboostHandler.Initialize(Chartboost_App_ID, Chartboost_App_Signature, gameObject);
        // Start counts as the first call, so the fourth later call brings the counter to 5.
        NastepnyFullScreen();
    }
    public void NastepnyFullScreen() {
        // The counter resets only when an ad was shown. If neither was ready it stays at 5 or
        // more, and the next call tries again. Both networks may show in the same call.
        kiedyWyswietlicFull++;
        if (kiedyWyswietlicFull >= poIluRazachWyswietlicFull) {
            if (interstitial.IsLoaded()) {
                interstitial.Show();
                // A new InterstitialAd is created and loaded so one is ready for the next show.
                interstitial = new InterstitialAd(fullScreenID);
                AdRequest request = new AdRequest.Builder().Build();
                interstitial.LoadAd(request);
                kiedyWyswietlicFull = 0;
            }
            if (chartboostHandler.CzyJestReklamaInterestial()) {
                chartboostHandler.ShowInterstitial();
                kiedyWyswietlicFull = 0;
            }
        }
    }
}
