using Android.Content;

namespace Trigger.Droid
{
    /// <summary>
    /// Local broadcast "OfflineSparkReceiver", sent once offline sparks were synced: the list is
    /// read again.
    /// </summary>
    public class OfflineSparkReceiver : BroadcastReceiver
    {
        private readonly OfflineSparkFragment _offlineSparkFragment;

        public OfflineSparkReceiver(OfflineSparkFragment offlineSparkFragment)
        {
            _offlineSparkFragment = offlineSparkFragment;
        }

        public override void OnReceive(Context context, Intent intent)
        {
            _offlineSparkFragment.SetAdapter();
        }
    }
}
