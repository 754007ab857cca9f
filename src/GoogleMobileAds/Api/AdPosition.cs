namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the ad position if a banner ad.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Banner is placed on the top.
        /// </summary>
        Top = 0,

        /// <summary>
        /// Banner is placed on the bottom.
        /// </summary>
        Bottom,

        /// <summary>
        /// Banner is placed in the top-left.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Banner is placed in the top-right.
        /// </summary>
        TopRight,

        /// <summary>
        /// Banner is placed in the bottom-left.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Banner is placed in the bottom-right.
        /// </summary>
        BottomRight
    }
}
