namespace GoogleMobileAds.Api
{
    // Native ad type.
    public enum NativeAdType
    {
        CustomTemplate
    }
}  // namespace GoogleMobileAds.Api
