namespace GoogleMobileAds.iOS
{
    // Native ad types.
    public struct NativeAdTypes
    {
        public bool CustomTemplateAd;

        public bool AppInstallAd;

        public bool ContentAd;
    }
}  // namespace GoogleMobileAds.iOS
