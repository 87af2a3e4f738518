namespace GoogleMobileAds.Api
{
    /// Enum for specifying gender for AdRequest.
    public enum Gender
    {
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
