namespace Trigger
{
    /// <summary>
    /// Spark privacy types
    /// </summary>
    public enum SparkPrivacy
    {
        /// <summary>
        /// Values 1 and 2 are fixed explicitly.
        /// </summary>
        Public = 1,
        Private = 2
    }
}
