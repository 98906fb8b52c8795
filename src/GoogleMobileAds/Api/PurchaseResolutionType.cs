namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the purchase resolution type.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// There are no explicit values, so Failure is 0 and is the default.
        /// </summary>
        Failure,
        Success,
        Cancelled,
        InvalidProduct
    }
}
