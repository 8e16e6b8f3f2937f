namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enum for ad positions.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Fixed anchors on screen. The CreateBannerView overloads that take x and y place a view
        /// by coordinates instead.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }


    /// <summary>
    /// Enum for valid gender values, to be used with AdRequest.Builder.
    /// </summary>
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }

    /// <summary>
    /// Enum for native ad types.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Custom template ads have formats that can be defined locally, and only require templates to be hosted on the AdMob server.
        /// <see cref="CustomNativeTemplateAd"/> object.
        /// </summary>
        CustomTemplate
    }

    /// <summary>
    /// Enum for resolution types for Canceled purchase
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// One of these values is passed to ICustomInAppPurchase.RecordResolution.
        /// </summary>
        Failure,

        Success,

        Cancelled,

        InvalidProduct
    }
}
