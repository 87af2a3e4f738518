namespace GoogleMobileAds.Api
{
    /// Enum for specifying ad positions for AdView instances.
    public enum AdPosition
    {
        Top = 0,
        Bottom = 1
    }
}
