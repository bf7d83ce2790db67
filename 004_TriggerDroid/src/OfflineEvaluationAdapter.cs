/*
 * Lists evaluations saved locally, one row per ModelAssessmentRequest, each showing who evaluated
 * whom. The evaluator is always the current user, read from shared preferences on each bind, so
 * every row shows the same avatar and name. A row marked IsError shows a sync-error icon, and
 * tapping it reports the row position through a static listener.
 */
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Square.Picasso;
using Java.Lang;
using System;
using System.Collections.Generic;
using ImageViews.Rounded;

namespace Trigger.Droid
{
    public class OfflineEvaluationAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Backs ItemCount and binding; it must not be null when the RecyclerView asks for items.
        /// </summary>
        public List<ModelAssessmentRequest> _assessmentDataList { get; set; }
        private readonly Context _context;
        /// <summary>
        /// Static and shared by every instance and view holder; each new adapter replaces it.
        /// </summary>
        public static IOnEvaluationActionClick OnEvaluationActionClick;

        public OfflineEvaluationAdapter(Context context, List<ModelAssessmentRequest> assessmentDataList, IOnEvaluationActionClick onEvaluationActionClick)
        {
            _context = context;
            _assessmentDataList = assessmentDataList;
            OnEvaluationActionClick = onEvaluationActionClick;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {

            int layoutId = Resource.Layout.EvaluationCheckInNotificationTemplate;
            View itemView = LayoutInflater.From(parent.Context).
                        Inflate(layoutId, parent, false);
            OfflineEvaluateAdapterViewHolder vh = new OfflineEvaluateAdapterViewHolder(itemView);
            return vh;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ModelAssessmentRequest modelAssessmentRequest = _assessmentDataList[position];

            var viewHolder = holder as OfflineEvaluateAdapterViewHolder;

            // The user's own name and image come from shared preferences, not the item. Every row
            // shows the same avatar. An empty name adds no letter.
            var firstName = SharedPreference.GetString(_context, "firstname");
            var lastName = SharedPreference.GetString(_context, "lastname");
            var employeeImagePath = SharedPreference.GetString(_context, "empImagePath");
            viewHolder.EmployeeNameTextView.Text = NameUtility.Initials(firstName, lastName);

            // An empty image path leaves the initials visible; otherwise the initials are hidden
            // and the photo is loaded, 300x300 and centre-cropped.
            if (string.IsNullOrEmpty(employeeImagePath))
            {
                viewHolder.EmployeeNameTextView.Visibility = ViewStates.Visible;
            }
            else
            {
                viewHolder.EmployeeNameTextView.Visibility = ViewStates.Gone;
                Picasso.With(_context).Load(employeeImagePath).Resize(300, 300).CenterCrop().Into(viewHolder.EmployeeImageView);
            }

            // The error icon is set on every bind, so a recycled row does not keep the icon from
            // another item.
            if (modelAssessmentRequest.IsError)
            {
                viewHolder.imageViewSyncError.Visibility = ViewStates.Visible;
            }
            else
            {
                viewHolder.imageViewSyncError.Visibility = ViewStates.Gone;
            }

            var sparkBy = firstName + " " + lastName;
            var sparkTo = modelAssessmentRequest.EmpFirstName + " " + modelAssessmentRequest.EmpLastName;
            // Gives "user Evaluate employee", with both names in bold.
            viewHolder.GivenByTextView.SetText(Names(sparkBy, " Evaluate ", sparkTo), TextView.BufferType.Spannable);
        }

        public override int ItemCount
        {
            get
            {
                return _assessmentDataList.Count;
            }
        }
        /// <summary>
        /// The item id is the position, so ids change whenever items are inserted or removed.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }
        /// <summary>
        /// Each position returns its own view type, so RecyclerView only reuses a holder for the
        /// row at the same position and creates a view for each new position.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return position;
        }

        /// <summary>
        /// Prefixes the remark with a coloured "Spark - " label and parses it as HTML, using
        /// ModeLegacy on Android N and later.
        /// </summary>
        private ISpanned Remarks(string remark)
        {
            ISpanned spanned;
            if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
            {
                spanned = Android.Text.Html.FromHtml(
                    "<font color=\"#3C9AEF\">Spark - </font>" +
                    remark
                    , FromHtmlOptions.ModeLegacy);
            }
            else
            {
                spanned = Android.Text.Html.FromHtml(
                    "<font color=\"#3C9AEF\">Spark - </font>" +
                    remark);
            }
            return spanned;
        }

        /// <summary>
        /// Bolds both names around the connector. Android N and later use the ModeLegacy overload,
        /// and older versions use the single-argument FromHtml.
        /// </summary>
        private ISpanned Names(string sparkBy, string connector, string sparkTo)
        {
            ISpanned spanned;
            if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
            {
                spanned = Android.Text.Html.FromHtml(
                    "<b>" + sparkBy + "</b>" +
                    connector +
                    "<b> " + sparkTo + " </b> "
                    , FromHtmlOptions.ModeLegacy);
            }
            else
            {
                spanned = Android.Text.Html.FromHtml(
                    "<b> " + sparkBy + " </b> "
                    + connector +
                    " <b> " + sparkTo + " </b>");
            }
            return spanned;
        }

        public class OfflineEvaluateAdapterViewHolder : RecyclerView.ViewHolder
        {

            public RoundedImageView EmployeeImageView { get; set; }
            public TextView EmployeeNameTextView { get; set; }

            public TextView GivenByTextView { get; set; }
            public ImageView imageViewSyncError { get; set; }
            public OfflineEvaluateAdapterViewHolder(View itemView) : base(itemView)
            {
                EmployeeImageView = itemView.FindViewById<RoundedImageView>(Resource.Id.SparkByProfilerRoundedImageView);
                EmployeeNameTextView = itemView.FindViewById<TextView>(Resource.Id.TenantSuperVisorProfileTextView);
                GivenByTextView = itemView.FindViewById<TextView>(Resource.Id.sparkByTextView);
                // The sync-error icon starts visible and is shown or hidden by OnBindViewHolder
                // for each item.
                imageViewSyncError = itemView.FindViewById<ImageView>(Resource.Id.expandable_toggle_button);
                imageViewSyncError.Click += ImageViewSyncError_Click; ;
                imageViewSyncError.Visibility = ViewStates.Visible;
            }

            /// <summary>
            /// Reports AdapterPosition at tap time, and does nothing while no listener is set.
            /// </summary>
            private void ImageViewSyncError_Click(object sender, EventArgs e)
            {
                if (OnEvaluationActionClick != null)
                {
                    OnEvaluationActionClick.OnSyncErrorClick(AdapterPosition);
                }
            }
        }
        public interface IOnEvaluationActionClick
        {
            void OnSyncErrorClick(int position);
        }
    }

}
