/*
 * Binds a list of CommentDetail records to rows showing a date and score summary, the author, a
 * selection checkbox and up to four comment sections: performance, attitude, maintenance and
 * general remarks. For each section, OnBindViewHolder first hides it and then shows it only when
 * that text is non-empty. It fills the section through SetCommentData and picks its status icon
 * through SetCommentStatus. Remarks renders each label in blue through Html.FromHtml. Texts whose
 * "category - remark" form is longer than 150 characters get a read more / read less toggle whose
 * state is kept in the toggle view's Tag. Tapping a row reports the opposite of the checkbox's
 * state to a static IAdapterCheckBoxClickListener.
 */
using System;
using System.Collections.Generic;
using Android;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Java.Lang;

namespace Trigger.Droid
{
    /// <summary>
    /// Adapter over CommentDetail items. Each position is its own view type, so holders stay tied
    /// to their positions.
    /// </summary>
    public class AnnualReportCommentsAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Static: each constructor call replaces it, and every holder's OnClick calls whichever
        /// listener was stored last.
        /// </summary>
        public static IAdapterCheckBoxClickListener AdapterCheckBoxClickListener { get; set; }
        /// <summary>
        /// Tag values for a toggle view: ReadMore means the short text is showing, and ReadLess
        /// means the full text is showing.
        /// </summary>
        public const int ReadMore = 0;
        public const int ReadLess = 1;
        /// <summary>
        /// Indexed directly by adapter position in binding, and ItemCount reads its Count.
        /// </summary>
        public List<CommentDetail> CommentDetail { get; set; }

        public AnnualReportCommentsAdapter(List<CommentDetail> remarkList,
            IAdapterCheckBoxClickListener adapterCheckBoxClickListener)
        {
            CommentDetail = remarkList;
            AdapterCheckBoxClickListener = adapterCheckBoxClickListener;
        }

        /// <summary>
        /// One layout serves every view type, even though GetItemViewType returns a distinct value
        /// per position.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            int resId = Resource.Layout.row_annualreport_comments_view;
            View itemView = LayoutInflater.From(parent.Context).Inflate(resId, parent, false);
            var holder = new AdapterAnnualReportCommentsViewHolder(itemView);
            return holder;
        }

        /// <summary>
        /// Resets and refills every part of the row, so nothing from a previous binding of this
        /// holder is left showing.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var commentDetail = CommentDetail[position];
            var adapterHolder = holder as AdapterAnnualReportCommentsViewHolder;
            var date = commentDetail.CommentDate;
            // For example, a date of "12 Mar" and a summary of "4/5" give "12 Mar | 4/5".
            adapterHolder.DateTextView.Text = date + " | " + commentDetail.ScoreSummary;
            // Shows the blue label "Comment By" followed by " - " and the author, built by
            // Remarks.
            adapterHolder.CommentByTextView.SetText(Remarks("Comment By", commentDetail.CommentBy),
                TextView.BufferType.Spannable);
            // The checkbox is only set from IsSelected here. OnClick does not change it, so the
            // displayed tick changes when this binding runs again with an updated IsSelected.
            adapterHolder.CommentCheckBox.Checked = commentDetail.IsSelected;
            // Hidden first so that a reused holder does not keep a section visible from earlier
            // data.
            SetCommentVisibility(adapterHolder.PerformanceRelativeLayout, adapterHolder.PerformanceDivider,
                ViewStates.Gone);
            // Null and empty text both leave the section and its divider hidden.
            if (!string.IsNullOrEmpty(commentDetail.Performance))
            {
                SetCommentVisibility(adapterHolder.PerformanceRelativeLayout, adapterHolder.PerformanceDivider,
                    ViewStates.Visible);
                SetCommentData(adapterHolder.PerformanceTextView, adapterHolder.PerformanceReadMoreTextView,
                    adapterHolder.PerformanceMoreTextView, commentDetail.Performance,
                    commentDetail.PerformanceCategory);
                // The icon depends on both the section's send flag and the item-wide IsTriggerSent
                // flag.
                SetCommentStatus(adapterHolder.PerformanceDenoteImageView, commentDetail.IsPerformanceCommentSend,
                    commentDetail.IsTriggerSent);
            }

            // Same hide-then-show sequence as the performance section, using the attitude views
            // and fields.
            SetCommentVisibility(adapterHolder.AttitudeRelativeLayout, adapterHolder.AttitudeDivider,
                ViewStates.Gone);
            if (!string.IsNullOrEmpty(commentDetail.Attitude))
            {
                SetCommentVisibility(adapterHolder.AttitudeRelativeLayout, adapterHolder.AttitudeDivider,
                    ViewStates.Visible);
                SetCommentData(adapterHolder.AttitudeTextView, adapterHolder.AttitudeReadMoreTextView,
                    adapterHolder.AttitudeMoreTextView, commentDetail.Attitude, commentDetail.AttitudeCategory);
                // The attitude section reads IsAttitudeCommentSend, while the trigger flag is
                // shared by all four sections.
                SetCommentStatus(adapterHolder.AttitudeDenoteImageView, commentDetail.IsAttitudeCommentSend,
                    commentDetail.IsTriggerSent);
            }

            // Maintenance section, handled the same way with its own views, text, category and
            // send flag.
            SetCommentVisibility(adapterHolder.MaintenanceRelativeLayout, adapterHolder.MaintenanceDivider,
                ViewStates.Gone);
            if (!string.IsNullOrEmpty(commentDetail.Maintenance))
            {
                SetCommentVisibility(adapterHolder.MaintenanceRelativeLayout, adapterHolder.MaintenanceDivider,
                    ViewStates.Visible);
                SetCommentData(adapterHolder.MaintenanceTextView, adapterHolder.MaintenanceReadMoreTextView,
                    adapterHolder.MaintenanceMoreTextView, commentDetail.Maintenance,
                    commentDetail.MaintenanceCategory);
                SetCommentStatus(adapterHolder.MaintenanceDenoteImageView, commentDetail.IsMaintenanceCommentSend,
                    commentDetail.IsTriggerSent);
            }

            // General remarks section. Its text is GeneralRemarks and its send flag is
            // IsGeneralRemarkSend.
            SetCommentVisibility(adapterHolder.GeneralRelativeLayout, adapterHolder.GeneralDivider,
                ViewStates.Gone);
            if (!string.IsNullOrEmpty(commentDetail.GeneralRemarks))
            {
                SetCommentVisibility(adapterHolder.GeneralRelativeLayout, adapterHolder.GeneralDivider,
                    ViewStates.Visible);
                SetCommentData(adapterHolder.GeneralTextView, adapterHolder.GeneralReadMoreTextView,
                    adapterHolder.GeneralMoreTextView, commentDetail.GeneralRemarks, commentDetail.GeneralCategory);
                SetCommentStatus(adapterHolder.GeneralDenoteImageView, commentDetail.IsGeneralRemarkSend,
                    commentDetail.IsTriggerSent);
            }
        }

        /// <summary>
        /// Layout and divider always share one visibility, so a section never leaves a stray
        /// divider behind.
        /// </summary>
        private void SetCommentVisibility(RelativeLayout relativeLayout, View divider, ViewStates viewStates)
        {
            relativeLayout.Visibility = viewStates;
            divider.Visibility = viewStates;
        }

        /// <summary>
        /// Puts the labelled text into the short view, and when it is long, also into the full
        /// view. The Tag on the toggle decides which of the two shows.
        /// </summary>
        private void SetCommentData(TextView commentTextView, TextView readMoreTextView, TextView moreTextView,
            string remark, string category)
        {
            // The short view always receives the full formatted text; the layout decides how much
            // of it is visible.
            commentTextView.SetText(Remarks(category, remark), TextView.BufferType.Spannable);
            // The threshold is measured on plain text without markup. For example, category
            // "Quality" (7 characters) plus " - " (3) plus a 141-character remark gives 151, which
            // shows the toggle; a 140-character remark gives 150, which does not.
            var remarkText = category + " - " + remark;
            if (remarkText.Length > 150)
            {
                readMoreTextView.Visibility = ViewStates.Visible;
                // The full view gets the same spanned text, so toggling only swaps which view is
                // visible.
                moreTextView.SetText(Remarks(category, remark), TextView.BufferType.Spannable);
                // The Tag carries the last toggle state of this holder's view. With one view type
                // per position, that state stays with the row position.
                if ((int)readMoreTextView.Tag == ReadMore)
                {
                    readMoreTextView.Text = "Read more";
                    moreTextView.Visibility = ViewStates.Gone;
                }
                else
                {
                    // Restores the expanded layout: full text visible, short text hidden.
                    readMoreTextView.Text = "Read less";
                    moreTextView.Visibility = ViewStates.Visible;
                    commentTextView.Visibility = ViewStates.Gone;
                }
            }
            else
            {
                // Short texts need no toggle, so both the toggle and the full view are hidden.
                readMoreTextView.Visibility = ViewStates.Gone;
                moreTextView.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Chooses the section's icon. For example, isTriggerSent 1 and isCommentSend 2 give the
        /// checked circle, and any other pair gives the arrow.
        /// </summary>
        private void SetCommentStatus(ImageView denoteImageView, int isCommentSend, int isTriggerSent)
        {
            // While no trigger has been sent, the arrow shows regardless of the comment's own
            // flag.
            if (isTriggerSent == 0) denoteImageView.SetImageResource(Resource.Drawable.commentarrow);
            else if (isCommentSend == 2) denoteImageView.SetImageResource(Resource.Drawable.checkedcircle);
            else denoteImageView.SetImageResource(Resource.Drawable.commentarrow);
        }

        public override int ItemCount => CommentDetail.Count;

        /// <summary>
        /// The stable id is simply the position.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// Returning the position makes every row its own view type. RecyclerView recycles a holder
        /// only into a row of the same type, so while the list is unchanged, a holder is rebound
        /// only to the position it was created for.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return position;
        }
        
        /// <summary>
        /// Builds "&lt;blue label&gt; - remark" as a spanned string. Both strings are placed into
        /// the markup as they are, so characters such as &lt; or &amp; in them are parsed as HTML.
        /// </summary>
        private ISpanned Remarks(string remarkType, string remark)
        {
            ISpanned spanned;
            // API 24 and later use the overload taking FromHtmlOptions; older versions use the
            // single-argument form.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
            {
                spanned = Html.FromHtml("<font color=\"#3C9AEF\">" + remarkType + "</font> - " + remark, FromHtmlOptions.ModeLegacy);
            }
            else
            {
                spanned = Html.FromHtml("<font color=\"#3C9AEF\">" + remarkType + "</font> - " + remark);
            }
            return spanned;
        }
        
        /// <summary>
        /// Finds every view of a row once, sets up the four read more toggles, and turns a tap on
        /// the row into a checkbox callback.
        /// </summary>
        public class AdapterAnnualReportCommentsViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
        {
            public CheckBox CommentCheckBox { get; set; }
            public TextView DateTextView { get; set; }
            public TextView CommentByTextView { get; set; }
            public RelativeLayout PerformanceRelativeLayout { get; set; }
            public TextView PerformanceTextView { get; set; }
            public TextView PerformanceReadMoreTextView { get; set; }
            public TextView PerformanceMoreTextView { get; set; }
            public View PerformanceDivider { get; set; }
            public ImageView PerformanceDenoteImageView { get; set; }
            public RelativeLayout AttitudeRelativeLayout { get; set; }
            public TextView AttitudeTextView { get; set; }
            public TextView AttitudeReadMoreTextView { get; set; }
            public TextView AttitudeMoreTextView { get; set; }
            public View AttitudeDivider { get; set; }
            public ImageView AttitudeDenoteImageView { get; set; }
            public RelativeLayout MaintenanceRelativeLayout { get; set; }
            public TextView MaintenanceTextView { get; set; }
            public TextView MaintenanceReadMoreTextView { get; set; }
            public TextView MaintenanceMoreTextView { get; set; }
            public View MaintenanceDivider { get; set; }
            public ImageView MaintenanceDenoteImageView { get; set; }
            public RelativeLayout GeneralRelativeLayout { get; set; }
            public TextView GeneralTextView { get; set; }
            public TextView GeneralReadMoreTextView { get; set; }
            public TextView GeneralMoreTextView { get; set; }
            public View GeneralDivider { get; set; }
            public ImageView GeneralDenoteImageView { get; set; }

            /// <summary>
            /// Each toggle is tagged ReadMore before any binding, so SetCommentData always finds an
            /// int in the Tag when it reads it.
            /// </summary>
            public AdapterAnnualReportCommentsViewHolder(View itemView) : base(itemView)
            {
                CommentCheckBox = itemView.FindViewById<CheckBox>(Resource.Id.commentCheckbox);
                DateTextView = itemView.FindViewById<TextView>(Resource.Id.date_text);
                CommentByTextView = itemView.FindViewById<TextView>(Resource.Id.commentby_text);
                PerformanceRelativeLayout = itemView.FindViewById<RelativeLayout>(Resource.Id.performance_relative);
                PerformanceTextView = itemView.FindViewById<TextView>(Resource.Id.performance_text);
                PerformanceMoreTextView = itemView.FindViewById<TextView>(Resource.Id.performance_moretext);
                PerformanceReadMoreTextView = itemView.FindViewById<TextView>(Resource.Id.performance_readmore);
                // Initial state: short text shown. The click handler below updates this Tag on
                // every toggle.
                PerformanceReadMoreTextView.Tag = ReadMore;
                PerformanceReadMoreTextView.Click += ActionPerformanceReadMoreTextView;
                PerformanceDivider = itemView.FindViewById<View>(Resource.Id.performance_divider);
                PerformanceDenoteImageView = itemView.FindViewById<ImageView>(Resource.Id.performance_denote);
                AttitudeRelativeLayout = itemView.FindViewById<RelativeLayout>(Resource.Id.attitude_relative);
                AttitudeTextView = itemView.FindViewById<TextView>(Resource.Id.attitude_text);
                AttitudeMoreTextView = itemView.FindViewById<TextView>(Resource.Id.attitude_moretext);
                AttitudeReadMoreTextView = itemView.FindViewById<TextView>(Resource.Id.attitude_readmore);
                AttitudeReadMoreTextView.Tag = ReadMore;
                AttitudeReadMoreTextView.Click += ActionAttitudeReadMoreTextView;
                AttitudeDivider = itemView.FindViewById<View>(Resource.Id.attitude_divider);
                AttitudeDenoteImageView = itemView.FindViewById<ImageView>(Resource.Id.attitude_denote);
                MaintenanceRelativeLayout = itemView.FindViewById<RelativeLayout>(Resource.Id.maintenance_relative);
                MaintenanceTextView = itemView.FindViewById<TextView>(Resource.Id.maintenance_text);
                MaintenanceMoreTextView = itemView.FindViewById<TextView>(Resource.Id.maintenance_moretext);
                MaintenanceReadMoreTextView = itemView.FindViewById<TextView>(Resource.Id.maintenance_readmore);
                MaintenanceReadMoreTextView.Tag = ReadMore;
                MaintenanceReadMoreTextView.Click += ActionMaintenanceReadMoreTextView;
                MaintenanceDivider = itemView.FindViewById<View>(Resource.Id.maintenance_divider);
                MaintenanceDenoteImageView = itemView.FindViewById<ImageView>(Resource.Id.maintenance_denote);
                GeneralRelativeLayout = itemView.FindViewById<RelativeLayout>(Resource.Id.general_relative);
                GeneralTextView = itemView.FindViewById<TextView>(Resource.Id.general_text);
                GeneralMoreTextView = itemView.FindViewById<TextView>(Resource.Id.general_moretext);
                GeneralReadMoreTextView = itemView.FindViewById<TextView>(Resource.Id.general_readmore);
                GeneralReadMoreTextView.Tag = ReadMore;
                GeneralReadMoreTextView.Click += ActionGeneralReadMoreTextView;
                GeneralDivider = itemView.FindViewById<View>(Resource.Id.general_divider);
                GeneralDenoteImageView = itemView.FindViewById<ImageView>(Resource.Id.general_denote);
                // Clicks on the whole row go to OnClick; the toggles have their own Click
                // handlers.
                itemView.SetOnClickListener(this);
            }

            /// <summary>
            /// Decides the direction from the toggle's displayed text rather than its Tag. Both the
            /// text and the Tag are then updated, so a later SetCommentData reproduces the state.
            /// </summary>
            private void ActionPerformanceReadMoreTextView(object sender, EventArgs e)
            {
                var text = PerformanceReadMoreTextView.Text;
                if (text.Equals("Read more"))
                {
                    PerformanceTextView.Visibility = ViewStates.Gone;
                    PerformanceMoreTextView.Visibility = ViewStates.Visible;
                    PerformanceReadMoreTextView.Text = "Read less";
                    PerformanceReadMoreTextView.Tag = ReadLess;
                }
                else
                {
                    PerformanceTextView.Visibility = ViewStates.Visible;
                    PerformanceMoreTextView.Visibility = ViewStates.Gone;
                    PerformanceReadMoreTextView.Text = "Read more";
                    PerformanceReadMoreTextView.Tag = ReadMore;
                }
            }

            /// <summary>
            /// Same toggle logic as the performance handler, applied to the attitude views.
            /// </summary>
            private void ActionAttitudeReadMoreTextView(object sender, EventArgs e)
            {
                var text = AttitudeReadMoreTextView.Text;
                if (text.Equals("Read more"))
                {
                    AttitudeTextView.Visibility = ViewStates.Gone;
                    AttitudeMoreTextView.Visibility = ViewStates.Visible;
                    AttitudeReadMoreTextView.Text = "Read less";
                    AttitudeReadMoreTextView.Tag = ReadLess;
                }
                else
                {
                    AttitudeTextView.Visibility = ViewStates.Visible;
                    AttitudeMoreTextView.Visibility = ViewStates.Gone;
                    AttitudeReadMoreTextView.Text = "Read more";
                    AttitudeReadMoreTextView.Tag = ReadMore;
                }
            }

            /// <summary>
            /// Same toggle logic, applied to the maintenance views.
            /// </summary>
            private void ActionMaintenanceReadMoreTextView(object sender, EventArgs e)
            {
                var text = MaintenanceReadMoreTextView.Text;
                if (text.Equals("Read more"))
                {
                    MaintenanceTextView.Visibility = ViewStates.Gone;
                    MaintenanceMoreTextView.Visibility = ViewStates.Visible;
                    MaintenanceReadMoreTextView.Text = "Read less";
                    MaintenanceReadMoreTextView.Tag = ReadLess;
                }
                else
                {
                    MaintenanceTextView.Visibility = ViewStates.Visible;
                    MaintenanceMoreTextView.Visibility = ViewStates.Gone;
                    MaintenanceReadMoreTextView.Text = "Read more";
                    MaintenanceReadMoreTextView.Tag = ReadMore;
                }
            }

            /// <summary>
            /// Same toggle logic, applied to the general remarks views.
            /// </summary>
            private void ActionGeneralReadMoreTextView(object sender, EventArgs e)
            {
                var text = GeneralReadMoreTextView.Text;
                if (text.Equals("Read more"))
                {
                    GeneralTextView.Visibility = ViewStates.Gone;
                    GeneralMoreTextView.Visibility = ViewStates.Visible;
                    GeneralReadMoreTextView.Text = "Read less";
                    GeneralReadMoreTextView.Tag = ReadLess;
                }
                else
                {
                    GeneralTextView.Visibility = ViewStates.Visible;
                    GeneralMoreTextView.Visibility = ViewStates.Gone;
                    GeneralReadMoreTextView.Text = "Read more";
                    GeneralReadMoreTextView.Tag = ReadMore;
                }
            }

            /// <summary>
            /// Reports the opposite of the checkbox's current state without changing it. For
            /// example, a checked box reports false, and an unchecked one reports true.
            /// </summary>
            public void OnClick(View v)
            {
                if (CommentCheckBox.Checked)
                {
                    AdapterCheckBoxClickListener.OnCommentCheckBoxClick(AbsoluteAdapterPosition, false);
                }
                else
                {
                    AdapterCheckBoxClickListener.OnCommentCheckBoxClick(AbsoluteAdapterPosition, true);
                }
            }
        }

        /// <summary>
        /// Receives the row's absolute adapter position and the requested new selection state.
        /// </summary>
        public interface IAdapterCheckBoxClickListener
        {
            void OnCommentCheckBoxClick(int position, bool isChecked);
        }
    }
}
