// Stand-in for Xamarin.AndroidX.LocalBroadcastManager: in-app broadcasts to the receivers
// registered here for the intent's action, delivered on the UI thread.
using System.Collections.Generic;
using Android.App;
using Android.Content;

namespace AndroidX.LocalBroadcastManager.Content
{
    public class LocalBroadcastManager : Java.Lang.Object
    {
        static readonly LocalBroadcastManager instance = new LocalBroadcastManager();

        Context context;

        public static LocalBroadcastManager GetInstance(Context context)
        {
            instance.context = context?.ApplicationContext ?? context;
            return instance;
        }

        public void RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (ActivityThread.LocalReceivers)
                ActivityThread.LocalReceivers.Add(new KeyValuePair<BroadcastReceiver, IntentFilter>(receiver, filter));
        }

        public void UnregisterReceiver(BroadcastReceiver receiver)
        {
            lock (ActivityThread.LocalReceivers)
                ActivityThread.LocalReceivers.RemoveAll(p => p.Key == receiver);
        }

        public bool SendBroadcast(Intent intent)
        {
            ActivityThread.SendBroadcast(context, intent);
            // This stub always returns true. AndroidX returns false when no registered receiver
            // matches the intent.
            return true;
        }
    }
}
