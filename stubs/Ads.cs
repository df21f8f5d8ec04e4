// Stand-ins for the ad services: each ad is a console line.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isInitialized;

        /// <summary>
        /// Initialization finishes at once here, whereas the Unity Ads SDK initializes
        /// asynchronously.
        /// </summary>
        public static void Initialize(string gameId, bool testMode) => isInitialized = true;

        public static bool IsReady(string placementId) => isInitialized;

        public static void Show(string placementId) => Console.WriteLine("Unity Ads: " + placementId + " shown");
    }
}

namespace ChartboostSDK
{
    public enum CBLocation
    {
        MainMenu
    }

    public static class Chartboost
    {
        public static void cacheInterstitial(CBLocation location) => Console.WriteLine("Chartboost: cached at " + location);

        public static void showInterstitial(CBLocation location) => Console.WriteLine("Chartboost: shown at " + location);
    }
}

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public void ShowInterstitial() => Console.WriteLine("AdMob: interstitial shown");
}
