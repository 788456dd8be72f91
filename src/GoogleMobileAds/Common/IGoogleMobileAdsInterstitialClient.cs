/*
 * Platform interstitial operations: create one for an ad unit, load a request, check readiness,
 * show, destroy, and attach an in-app purchase listener with an Android key.
 */
namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    internal interface IGoogleMobileAdsInterstitialClient
    {
        void CreateInterstitialAd(string adUnitId);
        void DestroyInterstitial();
        bool IsLoaded();
        void LoadAd(AdRequest request);
        void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey);
        void ShowInterstitial();
    }
}
