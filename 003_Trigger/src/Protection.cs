namespace Trigger
{
    /// <summary>
    /// Used for specific report downloading based on role and protection level
    /// </summary>
    public enum Protection
    {
        /// <summary>
        /// The levels rise from 1 to 3, so comparing the numbers gives the order of protection.
        /// </summary>
        Low = 1,
        Medium = 2,
        High = 3
    }
}
