/*
 * Gender values for the ads API, with Unknown as default.
 */
namespace GoogleMobileAds.Api
{
    /// Gender enumeration.
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
}
