namespace Trigger.Droid
{
    public static class NameUtility
    {
        /// <summary>
        /// The first letter of each name, e.g. "Ann Lee" gives "AL"; an empty or null name adds no
        /// letter.
        /// </summary>
        public static string Initials(string firstName, string lastName)
        {
            return (string.IsNullOrEmpty(firstName) ? "" : firstName.Substring(0, 1)) + (string.IsNullOrEmpty(lastName) ? "" : lastName.Substring(0, 1));
        }
    }
}
