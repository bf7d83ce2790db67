namespace Trigger
{
    /// <summary>
    /// Used to approve/reject spark by admin users
    /// </summary>
    public enum SparkApproval
    {
        /// <summary>
        /// There is no zero member, so an unset value is neither Approve nor Reject.
        /// </summary>
        Approve = 1,
        Reject = 2
    }
}
