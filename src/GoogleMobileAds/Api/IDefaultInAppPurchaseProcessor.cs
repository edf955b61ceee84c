namespace GoogleMobileAds.Api
{
    
    public interface IDefaultInAppPurchaseProcessor
    {

        // Processes a completed in app purchase.
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Returns whether the given sku should be accepted as a purchase.
        /// </summary>
        bool IsValidPurchase(string sku);

        // Gets the android public key.
        string AndroidPublicKey
        { 
            get; 
        }
    }
}
