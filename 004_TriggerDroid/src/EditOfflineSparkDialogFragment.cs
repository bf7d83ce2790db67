namespace Trigger.Droid
{
    /// <summary>
    /// Edit of a spark saved offline, found by its local id; the changes go back to the hosting
    /// OfflineSparkFragment (EditSpark, DeleteAttachment).
    /// </summary>
    public class EditOfflineSparkDialogFragment : AndroidX.Fragment.App.DialogFragment
    {
        private readonly int _id;

        public EditOfflineSparkDialogFragment(int id)
        {
            _id = id;
        }
    }
}
