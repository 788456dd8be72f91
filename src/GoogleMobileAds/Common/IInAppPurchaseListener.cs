/*
 * Hooks that forward SKU checks and finished purchases, with the check's yes/no returned to the
 * caller.
 */
namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    internal interface IInAppPurchaseListener
    {
        bool FireIsValidPurchase(string sku);
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);
    }
}
