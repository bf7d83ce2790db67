namespace Trigger
{
    /// <summary>
    /// User selected color theme preference
    /// </summary>
    public enum Theme 
    {
        /// <summary>
        /// Default is 1, not 0, so default(Theme) is 0 and matches no named theme.
        /// </summary>
        Default  = 1,
        Light = 2,
        Dark = 3
    }
}
