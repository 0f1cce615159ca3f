// Stand-ins for the ad services Unity Ads (UnityEngine.Advertisements), AdMob (admob) and StartApp. Nothing is
// fetched: an ad is ready once its service is initialised (the interstitial once loaded), showing one writes a line.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions { public Action<ShowResult> resultCallback; }

    public static class Advertisement
    {
        public static bool isInitialized;
        public static void Initialize(string gameId) { isInitialized = true; }
        public static bool isReady(string placementId) { return isInitialized; }

        // the player watches the video to its end
        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("(ad: " + placementId + " watched)");
            options.resultCallback(ShowResult.Finished);
        }
    }
}

namespace admob
{
    public class Admob
    {
        static Admob instance;
        bool initialised, interstitialLoaded;

        public static Admob Instance() { return instance ?? (instance = new Admob()); }
        public void initAdmob(string bannerId, string interstitialId) { initialised = true; }
        public void loadInterstitial() { interstitialLoaded = initialised; }
        public bool isInterstitialReady() { return interstitialLoaded; }
        public void showInterstitial() { Console.WriteLine("(ad: interstitial)"); interstitialLoaded = false; }
    }
}

namespace StartApp
{
    public static class StartAppWrapper
    {
        public static void init() { }
        public static void loadAd() { }
    }
}
