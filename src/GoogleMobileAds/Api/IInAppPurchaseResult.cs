namespace GoogleMobileAds.Api
{
    
    /// <summary>
    /// Result of a completed purchase. FinishPurchase concludes it.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        // Gets the ProductId of the in app purchaes.
        string ProductId
        { 
            get;
        }

        // Finishes a purchase.
        void FinishPurchase();
    }
}
