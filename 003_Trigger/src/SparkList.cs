namespace Trigger
{
    /// <summary>
    /// Types of Sparks
    /// </summary>
    public enum SparkList
    {
        /// <summary>
        /// Values 1 to 3 are fixed explicitly.
        /// </summary>
        Weekly = 1,
        Monthly = 2,
        History = 3
    }
}
