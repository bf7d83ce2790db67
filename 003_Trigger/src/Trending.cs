namespace Trigger
{
    /// <summary>
    /// Trending type
    /// </summary>
    public enum Trending
    {
        /// <summary>
        /// Values 1 to 3 are fixed explicitly.
        /// </summary>
        IncreasedPerformance = 1,
        DecreasedPerformance = 2,
        SteadyPerformance = 3
    }
}
