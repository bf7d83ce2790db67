// Stand-in for Xamarin.AndroidX.Fragment's FragmentActivity: an activity hosting fragments
// (SupportFragmentManager), which follow its lifecycle.
using Android.App;

namespace AndroidX.Fragment.App
{
    public class FragmentActivity : Activity
    {
        FragmentManager manager;

        public FragmentActivity()
        {
        }

        public FragmentManager SupportFragmentManager => manager ??= new FragmentManager(this, null);

        internal override void PerformCreate()
        {
            base.PerformCreate();
            manager?.DispatchState();
        }

        internal override void PerformStart()
        {
            base.PerformStart();
            manager?.DispatchState();
        }

        internal override void PerformResume()
        {
            base.PerformResume();
            manager?.DispatchState();
        }

        internal override void PerformPause()
        {
            base.PerformPause();
            manager?.DispatchState();
        }

        internal override void PerformStop()
        {
            base.PerformStop();
            manager?.DispatchState();
        }

        internal override void PerformDestroy()
        {
            base.PerformDestroy();
            manager?.DispatchState();
        }
    }
}
