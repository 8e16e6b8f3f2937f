// Stand-in for the Chartboost SDK: one ad of each kind, ready once cached; showing it logs one
// line, clears it and raises the did... events EM_Chartboost subscribed to.
using System;
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");

        private readonly string name;

        private CBLocation(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public enum CBImpressionError
    {
    }

    public static class Chartboost
    {
        // The stand-in's ads always load and are closed, never dismissed, so these are never raised.
#pragma warning disable 0067
        public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
        public static event Action<CBLocation> didDismissInterstitial;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadMoreApps;
        public static event Action<CBLocation> didDismissMoreApps;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;
        public static event Action<CBLocation> didDismissRewardedVideo;
#pragma warning restore 0067
        public static event Action<CBLocation> didCloseInterstitial;
        public static event Action<CBLocation> didCloseMoreApps;
        public static event Action<CBLocation> didCloseRewardedVideo;
        public static event Action<CBLocation, int> didCompleteRewardedVideo;

        // Every location shares the one ad of each kind.
        private static bool interstitial;
        private static bool moreApps;
        private static bool rewardedVideo;

        /// <summary>
        /// The app id and signature are ignored here, while the SDK starts its session with them.
        /// </summary>
        public static void CreateWithAppId(string appId, string appSignature)
        {
        }

        /// <summary>
        /// The ad is marked ready at once here, while the SDK fetches it over the network first.
        /// </summary>
        public static void cacheInterstitial(CBLocation location)
        {
            interstitial = true;
        }

        public static bool hasInterstitial(CBLocation location)
        {
            return interstitial;
        }

        public static void showInterstitial(CBLocation location)
        {
            Debug.Log("Chartboost: interstitial shown (" + location + ")");
            interstitial = false;
            didCloseInterstitial?.Invoke(location);
        }

        public static void cacheMoreApps(CBLocation location)
        {
            moreApps = true;
        }

        public static bool hasMoreApps(CBLocation location)
        {
            return moreApps;
        }

        public static void showMoreApps(CBLocation location)
        {
            Debug.Log("Chartboost: more apps shown (" + location + ")");
            moreApps = false;
            didCloseMoreApps?.Invoke(location);
        }

        public static void cacheRewardedVideo(CBLocation location)
        {
            rewardedVideo = true;
        }

        public static bool hasRewardedVideo(CBLocation location)
        {
            return rewardedVideo;
        }

        public static void showRewardedVideo(CBLocation location)
        {
            Debug.Log("Chartboost: rewarded video shown (" + location + ")");
            rewardedVideo = false;
            // The reward is always 1 here, while the SDK passes the amount set for the location.
            didCompleteRewardedVideo?.Invoke(location, 1);
            didCloseRewardedVideo?.Invoke(location);
        }
    }
}
