using System.Collections.Generic;

namespace Trigger.Droid
{
    /// <summary>
    /// The names of everyone a spark saved offline goes to.
    /// </summary>
    public class OfflineSparkReceiverFragmentDialog : AndroidX.Fragment.App.DialogFragment
    {
        private readonly List<string> _receiverNames;

        public OfflineSparkReceiverFragmentDialog(List<string> receiverNames)
        {
            _receiverNames = receiverNames;
        }
    }
}
