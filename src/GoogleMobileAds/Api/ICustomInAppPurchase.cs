namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A purchase handed to a custom processor, which reports the outcome through RecordResolution.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        // Gets the ProductId of the in app purchase.
        string ProductId
        { 
            get;
        }

        // Records the resolution for the item.
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
