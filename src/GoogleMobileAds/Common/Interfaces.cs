using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
   
    
    /// <summary>
    /// Private Interface client for GADBannerViewClient.
    /// </summary>
    internal interface IBannerClient
    {
        // Events
        event EventHandler<EventArgs> OnAdLoaded;
        /// <summary>
        /// Only the failure event carries its own argument type. The others pass plain EventArgs.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<EventArgs> OnAdOpening;
        event EventHandler<EventArgs> OnAdClosed;
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Methods
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Places the banner at x and y instead of anchoring it to an AdPosition.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);
        
        void LoadAd(AdRequest request);

        void ShowBannerView();
        
        void HideBannerView();

        void DestroyBannerView();
    }

    /// <summary>
    /// Assets are read by key. GetAvailableAssetNames lists the keys that GetText and
    /// GetImageByteArray accept.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Gets the template ID.
        /// </summary>
        /// <returns>The template ID.</returns>
        string GetTemplateId();

        /// <summary>
        /// Gets the image byte array for the given key.
        /// </summary>
        /// <param name="key">The key correlated to the image.</param>
        /// <returns>The image byte array.</returns>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Gets the available asset names.
        /// </summary>
        /// <returns>List of keys.</returns> 
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Gets the asset for the given key.
        /// </summary>
        /// <param name="key">The key correlated to the text.</param>
        /// <returns>The text correlated with the key.</returns>
        string GetText(string key);

        /// <summary>
        /// Performs the click action.
        /// </summary>
        /// <param name="assetName">Asset name.</param>
        void PerformClick(string assetName);

        /// <summary>
        /// Records the impression.
        /// </summary>
        void RecordImpression();
    }

    /// <summary>
    /// Load results come back only through these two events: one for failure, one for a loaded
    /// custom template ad.
    /// </summary>
    internal interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }

    /// <summary>
    /// Private Interface client for NativeExpressAdviewClient.
    /// </summary>
    internal interface INativeExpressAdClient
    {
        // Events
        event EventHandler<EventArgs> OnAdLoaded;
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<EventArgs> OnAdOpening;
        event EventHandler<EventArgs> OnAdClosed;
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Methods
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);
        /// <summary>
        /// Same pair of overloads as CreateBannerView: anchored by AdPosition, or placed at x and
        /// y.
        /// </summary>
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);
        void LoadAd(AdRequest request);
        void ShowNativeExpressAdView();
        void HideNativeExpressAdView();
        void DestroyNativeExpressAdView();
    }
}
