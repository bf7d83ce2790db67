namespace Trigger
{
    /// <summary>
    /// Used to show pending and completed assessments
    /// </summary>
    public enum Status
    {
        /// <summary>
        /// Pending is 0, so default(Status) and an unset field both read as Pending.
        /// </summary>
        Pending = 0,
        Completed = 1
    }
}
