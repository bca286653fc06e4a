namespace GoogleMobileAds.Api
{
    // Gender options.
    public enum Gender
    {
        Unknown,
        Male,
        Female,
    }
}  // namespace GoogleMobileAds.Api
