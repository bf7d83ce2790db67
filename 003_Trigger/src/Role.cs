namespace Trigger
{
    /// <summary>
    /// Collection of user roles
    /// </summary>
    public static class Role
    {
        /// <summary>
        /// The values are not in declaration order: Manager is 3 and Executive is 4. Compare roles
        /// by these constants, not by their position in the list.
        /// </summary>
        public const int TriggerAdmin = 1;
        public const int Admin = 2;
        public const int Executive = 4;
        public const int Manager = 3;
        public const int NonManager = 5;

    }
}
