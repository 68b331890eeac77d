/*
 * Outcomes that a custom purchase reports through RecordResolution.
 */
namespace GoogleMobileAds.Api
{
    /// PurchaseResolutionType enumeration.
    public enum PurchaseResolutionType
    {
        Failure,
        Success,
        Cancelled,
        InvalidProduct
    }
}
