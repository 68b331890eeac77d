/*
 * A completed purchase exposing its product id and FinishPurchase to close it.
 */
namespace GoogleMobileAds.Api
{
    public interface IInAppPurchaseResult
    {
        string ProductId { get; }

        void FinishPurchase();
    }
}
