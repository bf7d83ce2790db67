namespace Trigger.Droid
{
    /// <summary>
    /// Preview of an e-mail built by GenerateEmailTemplate (the file at htmlFileUrl) before it is
    /// sent; the listener hears whether to send it or not.
    /// </summary>
    public class EmailContentFragmentDialog : AndroidX.Fragment.App.DialogFragment
    {
        private readonly bool _addEvaluateInDraft;
        private readonly bool _isFromSpark;
        private readonly string _htmlFileUrl;
        private readonly ICancelEmailListener _cancelEmailListener;

        public EmailContentFragmentDialog(bool addEvaluateInDraft, string htmlFileUrl, ICancelEmailListener cancelEmailListener)
            : this(addEvaluateInDraft, false, htmlFileUrl, cancelEmailListener)
        {
        }

        public EmailContentFragmentDialog(bool addEvaluateInDraft, bool isFromSpark, string htmlFileUrl, ICancelEmailListener cancelEmailListener)
        {
            _addEvaluateInDraft = addEvaluateInDraft;
            _isFromSpark = isFromSpark;
            _htmlFileUrl = htmlFileUrl;
            _cancelEmailListener = cancelEmailListener;
        }

        public interface ICancelEmailListener
        {
            void OnCancelEmail();
            void SendEmail();
        }
    }
}
