using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Banner client contract. Being internal, it can only be implemented within this assembly.
    /// </summary>
    internal interface IBannerClient {
        event EventHandler<EventArgs> OnAdLoaded;
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<EventArgs> OnAdOpening;
        event EventHandler<EventArgs> OnAdClosed;
        event EventHandler<EventArgs> OnAdLeavingApplication;
        
        // Create a banner with the specified id and size and position in the scene
        void CreateBannerView(String adUnitId, AdSize adSize, AdPosition position);
        
        // Load a request for a banner ad
        void LoadAd(AdRequest request);
        
        // Show a banner ad
        void ShowBannerView();
        
        /// <summary>
        /// Hides the banner view without releasing it.
        /// </summary>
        void HideBannerView();
        
        /// <summary>
        /// Releases the banner view. A new one must be created before further use.
        /// </summary>
        void DestroyBannerView();
    }
}
