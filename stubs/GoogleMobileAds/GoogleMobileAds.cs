// Stand-in for the Google Mobile Ads SDK (AdMob): an ad is ready as soon as it is loaded;
// showing it logs one line, clears it and raises the event EM_AdMob subscribed to.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        public class Builder
        {
            /// <summary>
            /// The device id is dropped here, while the SDK's builder records it for the request.
            /// </summary>
            public Builder AddTestDevice(string deviceId)
            {
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
        public static readonly AdSize MediumRectangle = new AdSize();
        public static readonly AdSize IABBanner = new AdSize();
        public static readonly AdSize Leaderboard = new AdSize();
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class BannerView
    {
        private readonly string unit;
        private bool shown;

        /// <summary>
        /// Size and position are ignored here, while the SDK lays out the banner by them.
        /// </summary>
        public BannerView(string unit, AdSize size, AdPosition position)
        {
            this.unit = unit;
        }

        // Loading is instant; the banner stays hidden or shown as it was.
        public void LoadAd(AdRequest request)
        {
        }

        public void Show()
        {
            if (!shown)
            {
                shown = true;
                Debug.Log("AdMob: banner shown (" + unit + ")");
            }
        }

        public void Hide()
        {
            shown = false;
        }

        public void Destroy()
        {
            shown = false;
        }
    }

    public class InterstitialAd
    {
        private readonly string unit;
        private bool loaded;

        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string unit)
        {
            this.unit = unit;
        }

        /// <summary>
        /// The ad is ready at once here, while the SDK loads it over the network first.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            Debug.Log("AdMob: interstitial shown (" + unit + ")");
            loaded = false;
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy()
        {
            loaded = false;
        }
    }

    public class RewardBasedVideoAd
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();

        private string unit;
        private bool loaded;

        public event EventHandler<Reward> OnAdRewarded;

        private RewardBasedVideoAd()
        {
        }

        public void LoadAd(AdRequest request, string unit)
        {
            this.unit = unit;
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            Debug.Log("AdMob: rewarded video shown (" + unit + ")");
            loaded = false;
            // The reward is always one coin here, while the SDK reports the reward set for the ad
            // unit.
            OnAdRewarded?.Invoke(this, new Reward { Type = "coins", Amount = 1 });
        }
    }
}
