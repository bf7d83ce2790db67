namespace Trigger
{
    /// <summary>
    /// Google authentication delegate.
    /// </summary>
    public interface IGoogleAuthenticationDelegate
    {
        /// <summary>
        /// Raises the authentication completed event.
        /// </summary>
        /// <param name="token">Token.</param>
        void OnAuthenticationCompleted(GoogleOAuthToken token);

        /// <summary>
        /// Raises the authentication failed event.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="exception">Exception.</param>
        void OnAuthenticationFailed(string message, System.Exception exception);
        /// <summary>
        /// Called when the user cancels sign-in, which is neither a success nor a failure.
        /// </summary>
        void OnAuthenticationCanceled();
    }
}
