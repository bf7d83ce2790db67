/*
 * Dialog that shows work locations in a two-column grid, keeps at most one of them selected, and
 * reports either the choice or a cancel to the host NotificationHandlerActivity. The list comes in
 * through the constructor. OnCreateView binds the grid and the submit button, wires the click and
 * builds the adapter. OnItemClick keeps the IsSelected flags and _selectedWorkLocationId in step,
 * SubmitButton_Click sends that Id to the activity, and a cancel reaches OnCancel.
 */
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.Button;
using System.Collections.Generic;
using System.Linq;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;
using Fragment = AndroidX.Fragment.App.Fragment;
using View = Android.Views.View;

namespace Trigger.Droid
{
    public class SelectWorkLocationDialogFragment : DialogFragment, WorkLocationAdapter.IAdapterItemClickListener
    {
        private View _view;
        private RecyclerView WorkLocationRecyclerView;
        private MaterialButton SubmitButton;

        private List<WorkLocationModel> workLocationList;
        private WorkLocationAdapter AdapterWorkLocation;
        /// <summary>
        /// Stays 0 until a row is clicked, so submitting with no choice sends 0.
        /// </summary>
        private int _selectedWorkLocationId;

        /// <summary>
        /// Used when the system recreates the fragment; no list is passed in, and OnCreate answers
        /// that by dismissing.
        /// </summary>
        public SelectWorkLocationDialogFragment()
        {
        }

        public SelectWorkLocationDialogFragment(List<WorkLocationModel> workLocationModels)
        {
            workLocationList = workLocationModels;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (workLocationList == null)
            {
                // The empty list keeps SetAdapter from getting null while the dismissal is
                // pending; DismissAllowingStateLoss does not throw if the state has already been
                // saved.
                workLocationList = new List<WorkLocationModel>();
                DismissAllowingStateLoss();
            }
        }

        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);
            dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            // Touching outside cancels the dialog, which leads to OnCancel.
            dialog.SetCanceledOnTouchOutside(true);
            return dialog;
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = inflater.Inflate(Resource.Layout.dialog_select_work_location, container, false);

            UIReference();
            UIClickEvents();
            SetAdapter();
            return _view;
        }

        public void OnItemClick(int position)
        {
            // The Select lambda runs only because ToList forces it; it clears IsSelected on every
            // item, so only the clicked one stays set.
            workLocationList.Select(s => { s.IsSelected = false; return s; }).ToList();
            workLocationList[position].IsSelected = true;
            _selectedWorkLocationId = workLocationList[position].WorkLocationId;
            AdapterWorkLocation.NotifyDataSetChanged();
        }

        private void SetAdapter()
        {
            AdapterWorkLocation = new WorkLocationAdapter(workLocationList, this);
            WorkLocationRecyclerView.SetLayoutManager(new GridLayoutManager(Activity, 2));
            WorkLocationRecyclerView.SetItemAnimator(new DefaultItemAnimator());
            ItemOffsetDecoration itemOffset = new ItemOffsetDecoration(Activity, Resource.Dimension.item_offset);
            WorkLocationRecyclerView.AddItemDecoration(itemOffset);
            WorkLocationRecyclerView.SetAdapter(AdapterWorkLocation);
        }

        private void UIClickEvents()
        {
            SubmitButton.Click += SubmitButton_Click;
        }

        private void CancelButton_Click(object sender, System.EventArgs e)
        {
            NotificationHandlerActivity activity = (NotificationHandlerActivity)Activity;
            activity.SurveyCancelClick();
        }

        private void SubmitButton_Click(object sender, System.EventArgs e)
        {
            // The cast needs the host activity to be a NotificationHandlerActivity; any other host
            // throws InvalidCastException.
            NotificationHandlerActivity activity = (NotificationHandlerActivity)Activity;
            activity.SubmitLocation(_selectedWorkLocationId);
        }

        private void UIReference()
        {
            WorkLocationRecyclerView = _view.FindViewById<RecyclerView>(Resource.Id.recyclerViewWorkLocation);
            SubmitButton = _view.FindViewById<MaterialButton>(Resource.Id.buttonSubmit);
        }

        public override void OnCancel(Android.Content.IDialogInterface dialog)
        {
            base.OnCancel(dialog);
            // Runs for a back press or an outside touch and tells the activity the dialog was
            // cancelled; it uses the same cast as the submit path.
            NotificationHandlerActivity activity = (NotificationHandlerActivity)Activity;
            activity.SurveyCancelClick();
        }
    }
}
