/*
 * Contract for code that checks product ids, receives purchase results and supplies the Android
 * public key.
 */
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public interface IInAppPurchaseHandler
    {
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        bool IsValidPurchase(string sku);

        string AndroidPublicKey { get; }
    }
}
