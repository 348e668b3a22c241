namespace GoogleMobileAds.Api
{
    /// Gender enumeration to profile target audience.
    public enum Gender
    {
        /// <summary>
        /// Unknown is first, so it is the default value, 0.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
