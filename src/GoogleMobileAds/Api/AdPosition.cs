/*
 * Lists the screen positions an ad can be placed at.
 */
namespace GoogleMobileAds.Api
{
    /// AdPosition enumeration.
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
