/*
 * Purchase contracts: a handler checks SKUs, supplies an Android public key and receives results
 * that carry a product ID and a finish call.
 */
namespace GoogleMobileAds.Api
{
    using GoogleMobileAds.Common;
    using UnityEngine;

    public interface IInAppPurchaseHandler{
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);
        bool IsValidPurchase(string sku);
        string AndroidPublicKey{get;}
    }
    public interface IInAppPurchaseResult{
        void FinishPurchase();
        string ProductId{get;}
    }
}
