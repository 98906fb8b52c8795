namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the position with which to instantiate banner view.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Values are set explicitly, so reordering the members does not change them.
        /// </summary>
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
        Center = 6
    }
}
