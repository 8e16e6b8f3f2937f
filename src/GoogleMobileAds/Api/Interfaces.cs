using GoogleMobileAds.Api;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A developer's interface for processing in-app purchases that happen outside the GoogleMobileAds.Api.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Read-only. RecordResolution reports the outcome for this product.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Record the resolution for a custom in-app purchase within the GoogleMobileAds SDK for tracking and
        /// reporting purposes. This must be done for all custom in-app purchases to produce accurate overall
        /// resolution type counts, which can be viewed from the AdMob console.
        /// </summary>
        /// <param name="resolution">One of the supported resolution types.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }

    /// <summary>
    /// An interface for implementing custom processing for in-app purchase.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Called when a custom in-app purchase occurs. Your app should implement this method to initiate
        /// purchase processing on another platform, such as a web-based ad checkout or even a
        /// remote gameserver.
        /// </summary>
        /// <param name="purchase">A custom in-app purchase object.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }

    /// <summary>
    /// An interface for handling in-app purchases within the GoogleMobileAds library by processing the
    /// purchase result.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Called when an in-app purchase has been completed within the Google Mobile Ads SDK.
        /// </summary>
        /// <param name="result">
        /// The result of an in-app purchase initiated by tapping on a
        /// "buy" creative.
        /// Call <see cref="IInAppPurchaseResult.FinishPurchase"/> after the purchase has been completed.
        /// </param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Called when an in-app purchase has been initiated within the Google Mobile Ads SDK to check if this is
        /// purchase is valid
        /// </summary>
        /// <param name="sku">
        /// SKU to check for validity
        /// </param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Android public key for in-app billing purchases.
        /// </summary>
        string AndroidPublicKey { get; }
    }

    /// <summary>
    /// The result of an in-app purchase that was initiated from a Google Mobile Ad.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the product identifier, which is the application-specific item ID that was purchased.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Called to signal that the final closing operations for this in-app
        /// purchase have been completed.
        /// </summary>
        void FinishPurchase();
    }
}
