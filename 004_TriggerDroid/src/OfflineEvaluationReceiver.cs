using Android.Content;

namespace Trigger.Droid
{
    /// <summary>
    /// Local broadcast "OfflineEvaluationReceiver", sent once offline evaluations were synced: the list is
    /// read again.
    /// </summary>
    public class OfflineEvaluationReceiver : BroadcastReceiver
    {
        private readonly OfflineEvaluationFragment _offlineEvaluationFragment;

        public OfflineEvaluationReceiver(OfflineEvaluationFragment offlineEvaluationFragment)
        {
            _offlineEvaluationFragment = offlineEvaluationFragment;
        }

        public override void OnReceive(Context context, Intent intent)
        {
            _offlineEvaluationFragment.SetAdapter();
        }
    }
}
