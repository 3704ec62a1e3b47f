namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the gender of a user.  This is primarily used for gender
    /// targeting.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Represents an unspecified gender.
        /// </summary>
        Unknown,

        /// <summary>
        /// Represents a male.
        /// </summary>
        Male,

        /// <summary>
        /// Represents a female.
        /// </summary>
        Female
    }
}
