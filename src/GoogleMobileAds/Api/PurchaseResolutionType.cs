using GoogleMobileAds.Api;

namespace GoogleMobileAds.Api
{
    // Type specifying successs or failure of an purchase request.
    public enum PurchaseResolutionType 
    {
        // The purchase consent has failed.
        Failure,

        // The purchase consent has succeeded.
        Success,

        // The purchase consent has been cancelled.
        Cancelled,

        // The store cannot provide the in app purchase for the specified product.
        InvalidProduct,
    }
}
