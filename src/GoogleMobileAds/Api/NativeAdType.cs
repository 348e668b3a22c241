namespace GoogleMobileAds.Api
{
    /// The type of a native ad instance.
    public enum NativeAdType
    {
        /// <summary>
        /// It is the only member, so it is also the default value, 0.
        /// </summary>
        CustomTemplate
    }
}
