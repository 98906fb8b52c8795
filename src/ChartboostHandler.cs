using ChartboostSDK;
using UnityEngine;

/// <summary>
/// Starts Chartboost for Reklama and keeps one full-screen ad cached: showing it asks for the next.
/// </summary>
public class ChartboostHandler : MonoBehaviour {

    public void Initialize(string appId, string appSignature, GameObject obiekt) {
        Chartboost.CreateWithAppId(appId, appSignature);
        Chartboost.CacheInterstitial();
    }

    public bool CzyJestReklamaInterestial() {
        return Chartboost.HasInterstitial();
    }

    public void ShowInterstitial() {
        Chartboost.ShowInterstitial();
        Chartboost.CacheInterstitial();
    }
}
