namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the user's gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Gender of user is unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// User is male.
        /// </summary>
        Male,

        /// <summary>
        /// User is female.
        /// </summary>
        Female
    };
}
