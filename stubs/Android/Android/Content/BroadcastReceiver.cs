// Stand-in for Mono.Android's Android.Content.BroadcastReceiver and IntentFilter: receivers
// registered for actions get the broadcasts sent for them, on the UI thread.
using System.Collections.Generic;

namespace Android.Content
{
    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    public class IntentFilter : Java.Lang.Object
    {
        readonly List<string> actions = new List<string>();

        public IntentFilter(string action)
        {
            actions.Add(action);
        }

        internal bool Matches(string action)
        {
            return action != null && actions.Contains(action);
        }
    }
}
