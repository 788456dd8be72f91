// Stand-in for the Google Mobile Ads plug-in's interstitial ads: no ad service is reached.
// LoadAd makes the ad loaded; Show prints that the interstitial was shown, with its unit id;
// Destroy releases it, so it is no longer loaded.
using System;

namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        private readonly string adUnitId;
        private bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            Console.WriteLine("Interstitial ad shown: " + adUnitId);
        }

        public void Destroy()
        {
            loaded = false;
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    /// <summary>
    /// Only named by the banner client interface.
    /// </summary>
    public class AdSize
    {
    }
}
