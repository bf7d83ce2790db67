namespace Trigger.Droid
{
    /// <summary>
    /// Preview of an attachment of a spark saved offline; the file is still the base64 text
    /// waiting to be sent.
    /// </summary>
    public class OfflineDocumentPreviewFragmentDialog : AndroidX.Fragment.App.DialogFragment
    {
        private readonly string _base64;
        private readonly string _documentName;
        private readonly int _sparkBy;

        public OfflineDocumentPreviewFragmentDialog(string base64, string documentName, int sparkBy)
        {
            _base64 = base64;
            _documentName = documentName;
            _sparkBy = sparkBy;
        }
    }
}
