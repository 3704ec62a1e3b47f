namespace GoogleMobileAds.Api
{
    /// <summary>
    /// This enumeration provide options for the position of the banner
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Banner is positioned at the top of the screen
        /// </summary>
        Top,

        /// <summary>
        /// Banner is positioned at the bottom of the screen
        /// </summary>
        Bottom
    }
}
