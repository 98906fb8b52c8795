namespace GoogleMobileAds.Api
{
    /// <summary>
    /// ProductId names the product; the purchase outcome is reported through RecordResolution.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        // The Product ID.
        string ProductId { get; }

        // Records the purchase resolution.
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
