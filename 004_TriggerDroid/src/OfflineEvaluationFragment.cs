/*
 * Shows the locally stored ModelAssessmentRequest records in a list, newest first, and pops up a
 * row's sync error message when the adapter reports a click on it. OnCreateView binds the views
 * and starts SetAdapter, which loads every record from App.Database. Later calls to SetAdapter
 * reuse the existing adapter and hand it the freshly loaded list. While attached, the fragment
 * listens on the local broadcast manager for the "OfflineEvaluationReceiver" action, through an
 * OfflineEvaluationReceiver that is given this fragment. The shared Progress indicator can be
 * shown by a network callback and is closed on empty data, on a failed load and on detach.
 */
using Android.Net;
using Android.OS;
using Android.Views;
using AndroidX.LocalBroadcastManager.Content;
using AndroidX.RecyclerView.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace Trigger.Droid
{
    public class OfflineEvaluationFragment : Fragment, OfflineEvaluationAdapter.IOnEvaluationActionClick
    {
        RecyclerView recyclerViewOfflineEvaluation;
        OfflineEvaluationAdapter _offlineEvaluationAdapter;

        Android.Widget.LinearLayout SparksLinearLayout;
        Android.Widget.TextView NoDataTextView;

        /// <summary>
        /// Holds the records in the order the adapter shows them, so a row position from the
        /// adapter indexes straight into it; each SetAdapter load replaces it.
        /// </summary>
        List<ModelAssessmentRequest> evaluationOfflineList;
        /// <summary>
        /// Position of the last row whose sync error was opened.
        /// </summary>
        int _selectedPosition;

        OfflineEvaluationReceiver _offlineEvaluationReceiver;
        LocalBroadcastManager _localBroadcastManager;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            View view = inflater.Inflate(Resource.Layout.fragment_offline_evaluation, container, false);

            UIReferences(view);

            evaluationOfflineList = new List<ModelAssessmentRequest>();
            SetAdapter();

            return view;
        }


        public override void OnAttach(Android.Content.Context context)
        {
            base.OnAttach(context);
            _offlineEvaluationReceiver = new OfflineEvaluationReceiver(this);
            _localBroadcastManager = LocalBroadcastManager.GetInstance(Activity);
            // Registered here and unregistered in OnDetach, so the receiver is live only while the
            // fragment is attached; the filter matches only intents whose action is exactly
            // "OfflineEvaluationReceiver".
            _localBroadcastManager.RegisterReceiver(_offlineEvaluationReceiver, new Android.Content.IntentFilter("OfflineEvaluationReceiver"));
        }

        public override void OnDetach()
        {
            base.OnDetach();
            _localBroadcastManager?.UnregisterReceiver(_offlineEvaluationReceiver);
            // Closing here keeps a progress indicator opened for this screen from outliving the
            // fragment.
            Progress.Dismiss();
        }

        /// <summary>
        /// Asks the system for a network with internet capability over Wi-Fi or cellular; when one
        /// becomes available, InternetChecker shows the progress indicator.
        /// </summary>
        private void CheckInternetConnection()
        {
            NetworkRequest request = new NetworkRequest.Builder()
                 .AddCapability(NetCapability.Internet)
                 .AddTransportType(TransportType.Wifi)
                 .AddTransportType(TransportType.Cellular)
                 .Build();

            ConnectivityManager connectivityManager = (ConnectivityManager)Activity.GetSystemService(Android.Content.Context.ConnectivityService);

            connectivityManager.RequestNetwork(request, new InternetChecker(this));
        }

        /// <summary>
        /// Network callback that keeps a reference to the fragment and overrides only OnAvailable;
        /// every other network event keeps the base behaviour.
        /// </summary>
        public class InternetChecker : ConnectivityManager.NetworkCallback
        {
            private readonly OfflineEvaluationFragment _offlineEvaluationFragment;

            public InternetChecker(OfflineEvaluationFragment offlineEvaluationFragment)
            {
                _offlineEvaluationFragment = offlineEvaluationFragment;
            }

            public override void OnAvailable(Network network)
            {
                base.OnAvailable(network);
                _offlineEvaluationFragment.ShowProgress();
            }
        }

        private void UIReferences(View view)
        {
            recyclerViewOfflineEvaluation = view.FindViewById<RecyclerView>(Resource.Id.recyclerViewOfflineEvaluation);
            SparksLinearLayout = view.FindViewById<Android.Widget.LinearLayout>(Resource.Id.SparksLinearLayout);
            NoDataTextView = view.FindViewById<Android.Widget.TextView>(Resource.Id.SparksNoDataTextView);
        }

        public void ShowProgress()
        {
            Progress.Show(Activity);
        }

        /// <summary>
        /// As async void it cannot be awaited, so the list fills in after OnCreateView has already
        /// returned the view, and its exceptions are handled only by the catch below.
        /// </summary>
        public async void SetAdapter()
        {
            try
            {
                evaluationOfflineList = await App.Database.GetAllRecord<ModelAssessmentRequest>();

                // A null or empty result takes the else branch, which hides the list area, shows
                // the no-data text and closes the progress indicator.
                if (evaluationOfflineList != null && evaluationOfflineList.Count > 0)
                {
                    // Newest AssessmentDate first; for example, dates on the 1st, 3rd and 2nd come
                    // out as 3rd, 2nd, 1st.
                    evaluationOfflineList = evaluationOfflineList.OrderByDescending(o => o.AssessmentDate).ToList();

                    // The first successful load builds the adapter and sets up the RecyclerView
                    // once; later loads only give the existing adapter the new list and ask it to
                    // redraw.
                    if (_offlineEvaluationAdapter == null)
                    {
                        _offlineEvaluationAdapter = new OfflineEvaluationAdapter(Activity, evaluationOfflineList, this);

                        recyclerViewOfflineEvaluation.SetLayoutManager(new LinearLayoutManager(Activity));

                        recyclerViewOfflineEvaluation.SetItemAnimator(new DefaultItemAnimator());

                        recyclerViewOfflineEvaluation.SetAdapter(_offlineEvaluationAdapter);

                    }
                    else
                    {
                        _offlineEvaluationAdapter._assessmentDataList = evaluationOfflineList;

                        _offlineEvaluationAdapter.NotifyDataSetChanged();
                    }
                }
                else
                {
                    SparksLinearLayout.Visibility = ViewStates.Gone;
                    NoDataTextView.Visibility = ViewStates.Visible;
                    Progress.Dismiss();
                }
            }
            catch (Exception ex)
            {
                // Any failure in the load or the view update gives a generic toast, writes the
                // exception message to the console and closes the progress indicator.
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                Console.WriteLine(ex.Message);
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// The position is used as an index into evaluationOfflineList, so it must come from the
        /// list the adapter is currently showing.
        /// </summary>
        public void OnSyncErrorClick(int position)
        {
            _selectedPosition = position;
            AndroidX.AppCompat.App.AlertDialog.Builder alertDialog = new AndroidX.AppCompat.App.AlertDialog.Builder(Activity, Resource.Style.CustomAlertDialogStyle);
            alertDialog.SetTitle("Sync Alert");
            alertDialog.SetMessage(evaluationOfflineList[position].ErrorMessage);
            // The only button just closes the dialog, and its handler does nothing.
            alertDialog.SetNegativeButton("OK", ActionOkSyncButtonClick);
            alertDialog.Show();
        }

        private void ActionOkSyncButtonClick(object sender, Android.Content.DialogClickEventArgs e)
        {
            //Don't write any logic here
        }
    }
}
