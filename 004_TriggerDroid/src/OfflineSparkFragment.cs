/*
 * Lists the locally stored AddNewSparkRequestModel records, newest SparkDate first, and handles
 * the row actions the adapter reports: preview an attachment, edit, delete, show a sync error and
 * list receivers. Each row action saves its position in _selectedPosition. The later calls
 * EditSpark and DeleteAttachment, and the delete confirmation, all act on the record at that saved
 * position, so they depend on the matching row action having run first. Each change is written
 * back through App.Database before the adapter is asked to redraw. While attached, the fragment
 * listens for the local "OfflineSparkReceiver" broadcast through an OfflineSparkReceiver that is
 * given this fragment.
 */
using Android.OS;
using Android.Views;
using AndroidX.LocalBroadcastManager.Content;
using AndroidX.RecyclerView.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Fragment = AndroidX.Fragment.App.Fragment;
using View = Android.Views.View;

namespace Trigger.Droid
{
    public class OfflineSparkFragment : Fragment, OfflineSparkAdapter.IOnSparkActionClick
    {
        private View _view;
        RecyclerView recyclerViewOfflineSpark;
        OfflineSparkAdapter _offlineSparkAdapter;

        Android.Widget.LinearLayout SparksLinearLayout;
        Android.Widget.TextView NoDataTextView;

        /// <summary>
        /// The list the adapter was built with or last given; row positions from the adapter index
        /// it directly.
        /// </summary>
        List<AddNewSparkRequestModel> sparkOfflineList;

        /// <summary>
        /// Set by every row action and read later by EditSpark, DeleteAttachment and the delete
        /// confirmation.
        /// </summary>
        int _selectedPosition;

        OfflineSparkReceiver _offlineSparkReceiver;
        LocalBroadcastManager _localBroadcastManager;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            _view = inflater.Inflate(Resource.Layout.fragment_offline_spark, container, false);

            UIReferences();

            sparkOfflineList = new List<AddNewSparkRequestModel>();

            SetAdapter();

            return _view;
        }


        public override void OnAttach(Android.Content.Context context)
        {
            base.OnAttach(context);
            _offlineSparkReceiver = new OfflineSparkReceiver(this);
            _localBroadcastManager = LocalBroadcastManager.GetInstance(Activity);
            // Paired with the unregister in OnDetach; only intents whose action is exactly
            // "OfflineSparkReceiver" reach the receiver.
            _localBroadcastManager.RegisterReceiver(_offlineSparkReceiver, new Android.Content.IntentFilter("OfflineSparkReceiver"));
        }

        public override void OnDetach()
        {
            base.OnDetach();
            _localBroadcastManager?.UnregisterReceiver(_offlineSparkReceiver);
            Progress.Dismiss();
        }

        private void UIReferences()
        {
            recyclerViewOfflineSpark = _view.FindViewById<RecyclerView>(Resource.Id.recyclerViewOfflineSpark);
            NoDataTextView = _view.FindViewById<Android.Widget.TextView>(Resource.Id.SparksNoDataTextView);
            SparksLinearLayout = _view.FindViewById<Android.Widget.LinearLayout>(Resource.Id.SparksLinearLayout);
        }

        /// <summary>
        /// Reloads every record and cannot be awaited. Non-empty data shows the list and hides the
        /// no-data text; null or empty data does the reverse and closes the progress indicator.
        /// </summary>
        public async void SetAdapter()
        {
            try
            {
                sparkOfflineList = await App.Database.GetAllRecord<AddNewSparkRequestModel>();
                if (sparkOfflineList != null && sparkOfflineList.Count > 0)
                {
                    sparkOfflineList = sparkOfflineList.OrderByDescending(o => o.SparkDate).ToList();
                    SparksLinearLayout.Visibility = ViewStates.Visible;
                    NoDataTextView.Visibility = ViewStates.Gone;

                    // The adapter and RecyclerView are set up only on the first non-empty load;
                    // later loads swap in the new list and notify.
                    if (_offlineSparkAdapter == null)
                    {
                        _offlineSparkAdapter = new OfflineSparkAdapter(Activity, sparkOfflineList, this);

                        recyclerViewOfflineSpark.SetLayoutManager(new LinearLayoutManager(Activity));

                        recyclerViewOfflineSpark.SetItemAnimator(new DefaultItemAnimator());

                        recyclerViewOfflineSpark.SetAdapter(_offlineSparkAdapter);

                    }
                    else
                    {
                        _offlineSparkAdapter.SparkDataList = sparkOfflineList;

                        _offlineSparkAdapter.NotifyDataSetChanged();
                    }
                }
                else
                {
                    Progress.Dismiss();
                    SparksLinearLayout.Visibility = ViewStates.Gone;
                    NoDataTextView.Visibility = ViewStates.Visible;
                }
            }
            catch (Exception ex)
            {
                // A failed load closes the progress indicator, shows a generic toast and writes
                // the exception message to the console.
                Progress.Dismiss();
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Overwrites the editable fields of the record at _selectedPosition, saves it, then
        /// redraws. _selectedPosition must still point at the record opened by OnEditClick; a
        /// position outside the list throws from the indexer.
        /// </summary>
        public async Task EditSpark(int categoryId, int classificationId, string remarks, string cloudUrl, string documentName, string documentContent)
        {
            sparkOfflineList[_selectedPosition].CategoryId = categoryId;
            sparkOfflineList[_selectedPosition].ClassificationId = classificationId;
            sparkOfflineList[_selectedPosition].Remarks = remarks;
            sparkOfflineList[_selectedPosition].CloudFilePath = cloudUrl;
            sparkOfflineList[_selectedPosition].DocumentName = documentName;
            sparkOfflineList[_selectedPosition].DocumentContents = documentContent;
            await App.Database.UpdateAsync(sparkOfflineList[_selectedPosition]);
            this._offlineSparkAdapter.NotifyDataSetChanged();
        }

        public void OnPreviewClick(int position)
        {
            _selectedPosition = position;
            // A non-empty CloudFilePath takes priority: the cloud link is opened and any stored
            // DocumentContents is not previewed. Otherwise the stored contents and name are shown
            // in a dialog hosted by the child fragment manager.
            if (!string.IsNullOrEmpty(sparkOfflineList[position].CloudFilePath))
            {
                AttachmentUtility.OpenCloudUrl(Activity, sparkOfflineList[position].CloudFilePath);
            }
            else
            {
                OfflineDocumentPreviewFragmentDialog dialog = new OfflineDocumentPreviewFragmentDialog(sparkOfflineList[position].DocumentContents, sparkOfflineList[position].DocumentName, sparkOfflineList[position].SparkBy);
                dialog.Show(ChildFragmentManager, "documentPreviewDialog");
            }
        }

        public void OnEditClick(int position)
        {
            _selectedPosition = position;

            // The dialog is given only the record Id; the edited values come back through
            // EditSpark, which uses the position saved just above.
            EditOfflineSparkDialogFragment dialog = new EditOfflineSparkDialogFragment(sparkOfflineList[position].Id);
            dialog.Show(ChildFragmentManager, "editCommentDialog");

        }

        public void OnDeleteClick(int position)
        {
            _selectedPosition = position;
            AndroidX.AppCompat.App.AlertDialog.Builder alertDialog = new AndroidX.AppCompat.App.AlertDialog.Builder(Activity, Resource.Style.CustomAlertDialogStyle);
            alertDialog.SetTitle("Are you sure you want to delete this Spark?");
            alertDialog.SetPositiveButton("Yes", ActionDeleteSparkYesButtonClick);
            alertDialog.SetNegativeButton("No", ActionDeleteSparkNoButtonClick);
            // Showing is posted to the UI thread, so the dialog opens on that thread even if this
            // method was called from another one.
            Activity.RunOnUiThread(() =>
            {
                alertDialog.Show();
            });
        }

        /// <summary>
        /// The row is deleted from the database first and then the same object is removed from the
        /// in-memory list. ReseteView then switches to the no-data text if this was the last
        /// record.
        /// </summary>
        private async void ActionDeleteSparkYesButtonClick(object sender, Android.Content.DialogClickEventArgs e)
        {
            await App.Database.DeleteAsync(sparkOfflineList[_selectedPosition]);
            sparkOfflineList.Remove(sparkOfflineList[_selectedPosition]);
            _offlineSparkAdapter.NotifyDataSetChanged();
            ReseteView();
        }

        private void ActionDeleteSparkNoButtonClick(object sender, Android.Content.DialogClickEventArgs e)
        {
            //Don't write any logic here
        }

        public void OnSyncErrorClick(int position)
        {
            _selectedPosition = position;
            AndroidX.AppCompat.App.AlertDialog.Builder alertDialog = new AndroidX.AppCompat.App.AlertDialog.Builder(Activity, Resource.Style.CustomAlertDialogStyle);
            alertDialog.SetTitle("Sync Alert");
            alertDialog.SetMessage(sparkOfflineList[position].Error);
            alertDialog.SetNegativeButton("OK", ActionOkSyncButtonClick);
            alertDialog.Show();
        }

        /// <summary>
        /// Handles only the empty case; a non-empty list leaves the visibility as it is.
        /// </summary>
        private void ReseteView()
        {
            if (sparkOfflineList.Count <= 0)
            {
                SparksLinearLayout.Visibility = ViewStates.Gone;
                NoDataTextView.Visibility = ViewStates.Visible;
            }
        }

        private void ActionOkSyncButtonClick(object sender, Android.Content.DialogClickEventArgs e)
        {
            //Don't write any logic here
        }

        public async void DeleteAttachment()
        {
            // Empty strings rather than null, so OnPreviewClick's IsNullOrEmpty check then finds
            // no cloud link and falls through to the stored-document preview.
            sparkOfflineList[_selectedPosition].CloudFilePath = "";
            sparkOfflineList[_selectedPosition].DocumentName = "";
            sparkOfflineList[_selectedPosition].DocumentContents = "";
            await App.Database.UpdateAsync(sparkOfflineList[_selectedPosition]);
            this._offlineSparkAdapter.NotifyDataSetChanged();
        }

        public void OnNameClick(int position)
        {
            // SparkReceiverNames is comma-separated, and the dialog opens only for more than two
            // names: "A,B,C" gives three entries and opens it, while "A,B" does nothing. Any
            // spaces after the commas stay in the names.
            var receiverList = sparkOfflineList[position].SparkReceiverNames.Split(',').ToList();
            if (receiverList.Count > 2)
            {
                OfflineSparkReceiverFragmentDialog dialog = new OfflineSparkReceiverFragmentDialog(receiverList);
                dialog.Show(ChildFragmentManager, "offlineSparkReceiverDialog");
            }
        }
    }
}
