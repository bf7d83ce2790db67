/*
 * Hosts two offline sync tabs and swaps the matching child fragment into a placeholder when one is
 * tapped. The tab on show is marked selected and disabled so tapping it again does nothing, while
 * the other tab is enabled. Each time the view is built, it starts on the spark tab.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;

namespace Trigger.Droid
{
    public class OfflineSyncFragment : Fragment
    {
        TextView OfflineSparkTextView, OfflineEvaluationTextView;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {         
            var mView = inflater.Inflate(Resource.Layout.layout_offline_sync, container, false);
            
            // Code for UI reference
            UIReference(mView);

            // For initial selected fragment
            ReplaceFragment(new OfflineSparkFragment(), GetString(Resource.String.ManagerDashboard));
            
            return mView;
        }

        void UIReference(View RootView)
        {
            OfflineSparkTextView = RootView.FindViewById<TextView>(Resource.Id.OfflineSparkTextView);
            // The spark tab starts selected and disabled to match the fragment that OnCreateView
            // places first.
            OfflineSparkTextView.Selected = true;
            OfflineSparkTextView.Enabled = false;
            OfflineSparkTextView.Click += ActionManagerDashboardTextViewClick;

            OfflineEvaluationTextView = RootView.FindViewById<TextView>(Resource.Id.OfflineEvaluationTextView);
            OfflineEvaluationTextView.Click += ActionEvaluationTextViewClick;
        }

        void ActionEvaluationTextViewClick(object sender, EventArgs e)
        {
            OfflineSparkTextView.Selected = false;
            OfflineEvaluationTextView.Selected = true;

            OfflineSparkTextView.Enabled = true;
            OfflineEvaluationTextView.Enabled = false;

            ReplaceFragment(new OfflineEvaluationFragment(), GetString(Resource.String.Evaluation));
        }

        void ActionManagerDashboardTextViewClick(object sender, EventArgs e)
        {
            OfflineSparkTextView.Selected = true;
            OfflineEvaluationTextView.Selected = false;

            OfflineSparkTextView.Enabled = false;
            OfflineEvaluationTextView.Enabled = true;

            ReplaceFragment(new OfflineSparkFragment(), GetString(Resource.String.ManagerDashboard));
        }

        /// <summary>
        /// Uses the child fragment manager so the tab content lives inside this fragment. Each call
        /// builds a fresh fragment and replaces whatever is in the placeholder, and Commit
        /// schedules the change rather than running it at once.
        /// </summary>
        void ReplaceFragment(Fragment fragment, string fragmentTag)
        {
            FragmentManager fragmentManager = ChildFragmentManager;
            FragmentTransaction fragmentTransaction = fragmentManager.BeginTransaction();
            
            fragmentTransaction.Replace(Resource.Id.fragmentOfflineSyncPlaceHolderFrameLayout, fragment, fragmentTag).Commit();
        }
    }
}
