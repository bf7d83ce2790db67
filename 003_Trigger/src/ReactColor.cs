namespace Trigger
{
    /// <summary>
    /// Reaction types
    /// </summary>
    public enum ReactColor
    {
        /// <summary>
        /// The explicit values identify the reaction. Adding a kind needs a new number rather than
        /// reusing one.
        /// </summary>
        Like = 1,
        Love = 2,
        Laugh = 3
    }
}
