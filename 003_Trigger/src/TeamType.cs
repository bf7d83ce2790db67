namespace Trigger
{
    /// <summary>
    /// Manager types
    /// </summary>
    public enum TeamType
    {
        /// <summary>
        /// None is 0, so default(TeamType) reads as None.
        /// </summary>
        None = 0,
        Connected = 1,
        Oversignt = 2
    }
}
