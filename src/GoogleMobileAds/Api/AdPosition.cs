/*
 * Seven ad placements: the four corners, the top and bottom edges, and center.
 */
namespace GoogleMobileAds.Api
{
    /// Ad's position on screen.
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }
}
