namespace Trigger.Droid
{
    /// <summary>
    /// Preview of a stored attachment of a comment (isComment) or a spark; the owner's
    /// permissions decide whether it may be deleted, and the listener hears of a deletion.
    /// </summary>
    public class DocumentPreviewFragmentDialog : AndroidX.Fragment.App.DialogFragment
    {
        private readonly bool _isComment;
        private readonly string _documentName;
        private readonly int _ownerId;
        private readonly int _empRelation;
        private readonly int _departmentId;
        private readonly int _teamType;
        private readonly int _protectionLevel;
        private readonly IDeleteAttachmentListener _deleteAttachmentListener;

        public DocumentPreviewFragmentDialog(bool isComment, string documentName, int ownerId, int empRelation, int departmentId, int teamType, int protectionLevel, IDeleteAttachmentListener deleteAttachmentListener)
        {
            _isComment = isComment;
            _documentName = documentName;
            _ownerId = ownerId;
            _empRelation = empRelation;
            _departmentId = departmentId;
            _teamType = teamType;
            _protectionLevel = protectionLevel;
            _deleteAttachmentListener = deleteAttachmentListener;
        }

        public interface IDeleteAttachmentListener
        {
            void OnDeleteAttachment();
        }
    }
}
