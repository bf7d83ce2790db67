namespace Trigger
{
    /// <summary>
    /// Types of remaks
    /// </summary>
    public enum RemarkType
    {
        /// <summary>
        /// Values are fixed at 1 to 3, with no zero member.
        /// </summary>
        Category = 1,
        Frustration = 2,
        General = 3
    }
}
