namespace Trigger
{
    /// <summary>
    /// List of trigger status
    /// </summary>
    public enum TeamMemberStatus
    {
        /// <summary>
        /// Values 1 to 3 are fixed explicitly. There is no zero member.
        /// </summary>
        Active = 1,
        Separated = 2,
        OnLeave = 3
    }
}
