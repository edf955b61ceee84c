namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Implemented by the app for purchases that need their own handling flow.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        // Processes an in app purchase that required custom handling.
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
