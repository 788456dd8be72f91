/*
 * Screen placements for an ad, each given a fixed integer code.
 */
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Bottom = 1,
        BottomLeft = 4,
        BottomRight = 5,
        Top = 0,
        TopLeft = 2,
        TopRight = 3
    }
}
