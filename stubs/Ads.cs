// Stand-ins for the ad SDKs (Google Mobile Ads with its demo script, Heyzap). Ads are not rebuilt
// here: no ad is ever loaded or shown, and each call writes one line to the log.
using System;
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public void RequestBanner() => Debug.Log("Ads: banner requested, none shown (stand-in)");
    public void RequestInterstitial() => Debug.Log("Ads: interstitial requested, none loaded (stand-in)");
    public void ShowInterstitial() => Debug.Log("Ads: interstitial not shown (stand-in)");
}

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        public static void Start(string publisherId, int options) => Debug.Log("Heyzap: started, no ads (stand-in)");
    }

    public static class HZInterstitialAd
    {
        public static void Show() => Debug.Log("Heyzap: interstitial not shown (stand-in)");
    }
}

namespace GoogleMobileAds.Api
{
    public class AdSize { }
    public class AdRequest { }
    public class AdFailedToLoadEventArgs : EventArgs { }
}
