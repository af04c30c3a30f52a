// Stand-in for the ad and store-rating plug-in: no ad or store is reached; each call prints one line
// saying what it would show.
using UnityEngine;

public static class TsAdsManager
{
    public static void InitializeAdmobInterstitial() { Debug.Log("ads: would load the AdMob interstitial"); }
    public static void ShowAdmobInterstitial() { Debug.Log("ads: would show the AdMob interstitial"); }
    public static void ShowUnityAd() { Debug.Log("ads: would show the Unity ad"); }
    public static void ShowChartboost() { Debug.Log("ads: would show the Chartboost ad"); }
    public static void RateUs() { Debug.Log("ads: would open the store page to rate the game"); }
}

// The plug-in's namespace, which the gift scenes import.
namespace GameAppl { }
