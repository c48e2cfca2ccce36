namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the position of a banner ad on the screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Position at the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Position at the bottom of the screen.
        /// </summary>
        Bottom
    }
}
