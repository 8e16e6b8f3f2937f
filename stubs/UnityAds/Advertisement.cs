// Stand-in for the Unity Ads SDK: once initialised an ad is always ready (the SDK loads the next
// by itself); showing one logs a line, and a show with options reports Finished.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool isSupported
        {
            get { return true; }
        }

        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
        }

        public static bool IsReady()
        {
            return isInitialized;
        }

        // A null placement is the default one.
        public static bool IsReady(string placementId)
        {
            return isInitialized;
        }

        public static void Show()
        {
            Debug.Log("UnityAds: interstitial shown (default placement)");
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("UnityAds: rewarded video shown (" + (placementId ?? "default placement") + ")");
            options.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
