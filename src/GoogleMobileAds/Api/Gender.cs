namespace GoogleMobileAds.Api
{
    // Enumeration of the various genders that demographic information can target.
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, so an unset Gender field reads as Unknown.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
