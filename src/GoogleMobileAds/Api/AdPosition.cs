namespace GoogleMobileAds.Api
{
    // Position of an AdView on the screen.
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
    }
}  // namespace GoogleMobileAds.Api
