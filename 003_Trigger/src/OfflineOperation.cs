namespace Trigger
{
    /// <summary>
    /// Type of offline operations
    /// </summary>
    public enum OfflineOperation
    {
        /// <summary>
        /// There is no zero member, so default(OfflineOperation) is not a named operation.
        /// </summary>
        Add = 1,
        Edit = 2,
        Delete = 3
    }
}
