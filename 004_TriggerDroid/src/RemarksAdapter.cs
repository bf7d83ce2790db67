/*
 * Binds a list of Remark records to RecyclerView rows. Each row shows an author avatar or
 * initials, a date and score line, and up to four comment sections (performance, attitude,
 * maintenance, general), each with optional text expansion and an attached file name.
 * OnCreateViewHolder builds a holder that looks up every view once and wires all click handlers;
 * those handlers read the row's position at click time and forward it to the IOnCommentActionClick
 * listener. OnBindViewHolder first hides the status and send icons, then fills the four sections
 * through SetCommentData. It then enables or disables edit, delete and send based on the menu
 * flag, the trigger-sent value and whether the stored user id wrote the remark. For the author,
 * edit and delete may be enabled later by CommentPermission, which checks after each await that
 * the holder still shows the same remark.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using Square.Picasso;

namespace Trigger.Droid
{
    /// <summary>
    /// Keeps the context, the list and the permission inputs given at construction. Setting
    /// RemarkList directly does not notify the RecyclerView; FilterList replaces the list and
    /// notifies in one step.
    /// </summary>
    public class RemarksAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Used to read the stored preferences during binding (userId, admin, departmentId) and to
        /// create Picasso requests; item layouts are inflated from the parent's context instead.
        /// </summary>
        private readonly Context _context;

        public List<Remark> RemarkList { get; set; }
        /// <summary>
        /// Handed to each holder this adapter creates, so a row's clicks reach the listener of the
        /// list that shows it.
        /// </summary>
        public IOnCommentActionClick OnCommentActionClick;
        /// <summary>
        /// Values stored in each read-more button's Tag. The click handlers switch the Tag along
        /// with the button text, and SetCommentData reads the Tag on rebind to restore whether a
        /// section was expanded.
        /// </summary>
        public const int ReadMore = 0;
        public const int ReadLess = 1;

        /// <summary>
        /// Permission inputs fixed for the adapter's lifetime: the first three are passed to
        /// CommentPermission on each author bind, and _protectionLevel is read there directly.
        /// </summary>
        private readonly int _empRelation;
        private readonly int _departmentId;
        private readonly int _teamType;
        private readonly int _protectionLevel;
        /// <summary>
        /// When true, rows show the remark's subject (EmpFirstName, EmpLastName, EmpImgPath)
        /// instead of the assessor, and edit, delete and send are all enabled with no author or
        /// permission check.
        /// </summary>
        private readonly bool _isFromMenu;

        /// <summary>
        /// Only stores its arguments; nothing is bound until the RecyclerView asks for holders.
        /// </summary>
        public RemarksAdapter(Context context, List<Remark> remarkList, int empRelation, int departmentId, int teamType, int protectionLevel, bool isFromMenu, IOnCommentActionClick onCommentActionClick)
        {
            _context = context;
            RemarkList = remarkList;
            _empRelation = empRelation;
            _departmentId = departmentId;
            _teamType = teamType;
            _protectionLevel = protectionLevel;
            _isFromMenu = isFromMenu;

            // Read once per holder in OnCreateViewHolder, so replacing this field later does not
            // change the listener of holders already created.
            OnCommentActionClick = onCommentActionClick;
        }

        /// <summary>
        /// Looks up every row view once and attaches each click handler once, so rebinding a
        /// recycled holder never adds a second handler. The handlers keep no row data; they read
        /// only the views themselves and AbsoluteAdapterPosition at the moment of the tap.
        /// </summary>
        public class AdapterDashboardCommentsViewHolder : RecyclerView.ViewHolder
        {
            public ImageViews.Rounded.RoundedImageView EmployeeImageView { get; set; }
            public TextView EmployeeNameTextView { get; set; }
            public TextView NameTextView { get; set; }
            public TextView DateTextView { get; set; }
            public TextView PerformanceTextView { get; set; }
            public TextView AttitudeTextView { get; set; }
            public TextView MaintenanceTextView { get; set; }
            public TextView GeneralTextView { get; set; }
            public LinearLayout EditLinearLayout { get; set; }
            public LinearLayout DeleteLinearLayout { get; set; }
            public TextView PerformanceReadMoreTextView { get; set; }
            public TextView PerformanceMoreTextView { get; set; }
            public TextView AttitudeReadMoreTextView { get; set; }
            public TextView AttitudeMoreTextView { get; set; }
            public TextView MaintenanceReadMoreTextView { get; set; }
            public TextView MaintenanceMoreTextView { get; set; }
            public TextView GeneralReadMoreTextView { get; set; }
            public TextView GeneralMoreTextView { get; set; }
            public ImageView ImageviewDenote { get; set; }
            public LinearLayout SendLinearLayout { get; set; }
            public ImageView SendImageView { get; set; }
            public View PerformanceDivider { get; set; }
            public View AttitudeDivider { get; set; }
            public View MaintenanceDivider { get; set; }
            public View GeneralDivider { get; set; }
            public LinearLayout PerformanceFileLinearLayout { get; set; }
            public TextView PerformanceFileTextView { get; set; }
            public LinearLayout AttitudeFileLinearLayout { get; set; }
            public TextView AttitudeFileTextView { get; set; }
            public LinearLayout MaintenanceFileLinearLayout { get; set; }
            public TextView MaintenanceFileTextView { get; set; }
            public LinearLayout GeneralFileLinearLayout { get; set; }
            public TextView GeneralFileTextView { get; set; }
            public ImageView PerformanceDenoteImageView { get; set; }
            public ImageView PerformanceSendImageView { get; set; }
            public ImageView AttitudeDenoteImageView { get; set; }
            public ImageView AttitudeSendImageView { get; set; }
            public ImageView MaintenanceDenoteImageView { get; set; }
            public ImageView MaintenanceSendImageView { get; set; }
            public ImageView GeneralDenoteImageView { get; set; }
            public ImageView GeneralSendImageView { get; set; }

            /// <summary>
            /// May be null; every forwarding handler below checks it and does nothing when it is.
            /// </summary>
            public IOnCommentActionClick OnCommentActionClick { get; set; }

            public AdapterDashboardCommentsViewHolder(View itemView, IOnCommentActionClick onCommentActionClick) : base(itemView)
            {
                OnCommentActionClick = onCommentActionClick;
                EmployeeImageView = itemView.FindViewById<ImageViews.Rounded.RoundedImageView>(Resource.Id.imageViewEmployee);
                EmployeeNameTextView = itemView.FindViewById<TextView>(Resource.Id.textViewEmployeeName);
                NameTextView = itemView.FindViewById<TextView>(Resource.Id.textViewName);
                DateTextView = itemView.FindViewById<TextView>(Resource.Id.textViewDate);
                PerformanceTextView = itemView.FindViewById<TextView>(Resource.Id.textviewPerformance);
                AttitudeTextView = itemView.FindViewById<TextView>(Resource.Id.textviewAttitude);
                MaintenanceTextView = itemView.FindViewById<TextView>(Resource.Id.textviewMaintenance);
                GeneralTextView = itemView.FindViewById<TextView>(Resource.Id.textviewGeneral);

                PerformanceMoreTextView = itemView.FindViewById<TextView>(Resource.Id.performanceMoreTextView);
                PerformanceReadMoreTextView = itemView.FindViewById<TextView>(Resource.Id.performanceReadMoreButton);
                // Every section starts collapsed, and SetCommentData reads this Tag on the first
                // bind to decide which of the short and full text views to show.
                PerformanceReadMoreTextView.Tag = ReadMore;
                PerformanceReadMoreTextView.Click += ActionPerformanceReadMoreTextView;

                AttitudeMoreTextView = itemView.FindViewById<TextView>(Resource.Id.attitudeMoreTextView);
                AttitudeReadMoreTextView = itemView.FindViewById<TextView>(Resource.Id.attitudeReadMoreButton);
                AttitudeReadMoreTextView.Tag = ReadMore;
                AttitudeReadMoreTextView.Click += ActionAttitudeReadMoreTextView;

                MaintenanceMoreTextView = itemView.FindViewById<TextView>(Resource.Id.maintenanceMoreTextView);
                MaintenanceReadMoreTextView = itemView.FindViewById<TextView>(Resource.Id.maintenanceReadMoreButton);
                MaintenanceReadMoreTextView.Tag = ReadMore;
                MaintenanceReadMoreTextView.Click += ActionMaintenanceReadMoreTextView;

                GeneralMoreTextView = itemView.FindViewById<TextView>(Resource.Id.generalMoreTextView);
                GeneralReadMoreTextView = itemView.FindViewById<TextView>(Resource.Id.generalReadMoreButton);
                GeneralReadMoreTextView.Tag = ReadMore;
                GeneralReadMoreTextView.Click += ActionGeneralReadMoreTextView;

                // Tapping a section's file area asks the listener for a preview, naming the
                // section by its Comment value.
                PerformanceFileLinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.performanceFileImageLinearLayout);
                PerformanceFileLinearLayout.Click += PerformanceFileLinearLayout_Click;
                PerformanceFileTextView = itemView.FindViewById<TextView>(Resource.Id.textViewPerformanceFile);

                AttitudeFileLinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.attitudeFileImageLinearLayout);
                AttitudeFileLinearLayout.Click += AttitudeFileLinearLayout_Click;
                AttitudeFileTextView = itemView.FindViewById<TextView>(Resource.Id.textViewAttitudeFile);

                MaintenanceFileLinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.maintenanceFileImageLinearLayout);
                MaintenanceFileLinearLayout.Click += MaintenanceFileLinearLayout_Click;
                MaintenanceFileTextView = itemView.FindViewById<TextView>(Resource.Id.textViewMaintenanceFile);

                GeneralFileLinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.generalFileImageLinearLayout);
                GeneralFileLinearLayout.Click += GeneralFileLinearLayout_Click;
                GeneralFileTextView = itemView.FindViewById<TextView>(Resource.Id.textViewGeneralFile);


                EditLinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.editLinearLayout);
                DeleteLinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.deleteLinearLayout);
                ImageviewDenote = itemView.FindViewById<ImageView>(Resource.Id.imageviewDenote);
                SendLinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.sendActionImageView);
                SendImageView = itemView.FindViewById<ImageView>(Resource.Id.sendImageView);

                // Row-level actions; whether they respond is set on every bind by
                // HandleActionSelection and, for the author, by CommentPermission.
                EditLinearLayout.Click += ActionEditLinearLayoutClick;
                DeleteLinearLayout.Click += ActionDeleteLinearLayoutClick;
                SendLinearLayout.Click += SendLinearLayout_Click;

                // SetCommentData hides a section's divider when that section has nothing to show,
                // so empty sections leave no separator line.
                PerformanceDivider = itemView.FindViewById<View>(Resource.Id.performanceDivider);
                AttitudeDivider = itemView.FindViewById<View>(Resource.Id.attitudeDivider);
                MaintenanceDivider = itemView.FindViewById<View>(Resource.Id.maintenanceDivider);
                GeneralDivider = itemView.FindViewById<View>(Resource.Id.generalDivider);

                // The status icon is shown for non-empty sections unless the row came from the
                // menu or has trigger value 2; the send button additionally requires that the
                // current user wrote the remark.
                PerformanceDenoteImageView = itemView.FindViewById<ImageView>(Resource.Id.performanceDenoteImageView);
                PerformanceSendImageView = itemView.FindViewById<ImageView>(Resource.Id.performanceSendImageView);
                PerformanceSendImageView.Click += PerformanceSendImageView_Click;

                AttitudeDenoteImageView = itemView.FindViewById<ImageView>(Resource.Id.attitudeDenoteImageView);
                AttitudeSendImageView = itemView.FindViewById<ImageView>(Resource.Id.attitudeSendImageView);
                AttitudeSendImageView.Click += AttitudeSendImageView_Click;

                MaintenanceDenoteImageView = itemView.FindViewById<ImageView>(Resource.Id.maintenanceDenoteImageView);
                MaintenanceSendImageView = itemView.FindViewById<ImageView>(Resource.Id.maintenanceSendImageView);
                MaintenanceSendImageView.Click += MaintenanceSendImageView_Click;

                GeneralDenoteImageView = itemView.FindViewById<ImageView>(Resource.Id.generalDenoteImageView);
                GeneralSendImageView = itemView.FindViewById<ImageView>(Resource.Id.generalSendImageView);
                GeneralSendImageView.Click += GeneralSendImageView_Click;
            }

            /// <summary>
            /// The send handlers pass the section as an int cast of Comment, while the preview
            /// handlers pass the Comment value itself; both use AbsoluteAdapterPosition read at the
            /// moment of the tap.
            /// </summary>
            private void GeneralSendImageView_Click(object sender, EventArgs e)
            {
                if (OnCommentActionClick != null)
                {
                    OnCommentActionClick.OnSendCommentClick(AbsoluteAdapterPosition, (int)Comment.General);
                }
            }

            private void MaintenanceSendImageView_Click(object sender, EventArgs e)
            {
                if (OnCommentActionClick != null)
                {
                    OnCommentActionClick.OnSendCommentClick(AbsoluteAdapterPosition, (int)Comment.Maintenance);
                }
            }

            private void AttitudeSendImageView_Click(object sender, EventArgs e)
            {
                if (OnCommentActionClick != null)
                {
                    OnCommentActionClick.OnSendCommentClick(AbsoluteAdapterPosition, (int)Comment.Attitude);
                }
            }

            private void PerformanceSendImageView_Click(object sender, EventArgs e)
            {
                if (OnCommentActionClick != null)
                {
                    OnCommentActionClick.OnSendCommentClick(AbsoluteAdapterPosition, (int)Comment.Performance);
                }
            }

            private void GeneralFileLinearLayout_Click(object sender, EventArgs e)
            {
                if (OnCommentActionClick != null)
                {
                    OnCommentActionClick.OnPreviewClick(AbsoluteAdapterPosition, Comment.General);
                }
            }

            private void MaintenanceFileLinearLayout_Click(object sender, EventArgs e)
            {
                if (OnCommentActionClick != null)
                {
                    OnCommentActionClick.OnPreviewClick(AbsoluteAdapterPosition, Comment.Maintenance);
                }
            }

            private void AttitudeFileLinearLayout_Click(object sender, EventArgs e)
            {
                if (OnCommentActionClick != null)
                {
                    OnCommentActionClick.OnPreviewClick(AbsoluteAdapterPosition, Comment.Attitude);
                }
            }

            private void PerformanceFileLinearLayout_Click(object sender, EventArgs e)
            {
                if (OnCommentActionClick != null)
                {
                    OnCommentActionClick.OnPreviewClick(AbsoluteAdapterPosition, Comment.Performance);
                }
            }

            /// <summary>
            /// Row-level send, separate from the per-section send buttons; it reports only the
            /// position.
            /// </summary>
            private void SendLinearLayout_Click(object sender, EventArgs e)
            {
                if (OnCommentActionClick != null)
                {
                    OnCommentActionClick.OnSendClick(AbsoluteAdapterPosition);
                }
            }

            /// <summary>
            /// Toggles by comparing the button's visible text, not the Tag. Only the exact text
            /// "Read more" expands; any other text, including a translated one, is treated as
            /// expanded and collapses the section.
            /// </summary>
            private void ActionPerformanceReadMoreTextView(object sender, EventArgs e)
            {
                string readMore = PerformanceReadMoreTextView.Text;
                if (readMore.Equals("Read more"))
                {
                    // Expanding swaps the short view for the full one rather than changing line
                    // limits, and the Tag update lets SetCommentData restore this state when the
                    // holder is rebound.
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
            /// Same toggle as the performance section, applied to the attitude views.
            /// </summary>
            private void ActionAttitudeReadMoreTextView(object sender, EventArgs e)
            {
                string readMore = AttitudeReadMoreTextView.Text;
                if (readMore.Equals("Read more"))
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
            /// Same toggle as the performance section, applied to the maintenance views.
            /// </summary>
            private void ActionMaintenanceReadMoreTextView(object sender, EventArgs e)
            {
                string readMore = MaintenanceReadMoreTextView.Text;
                if (readMore.Equals("Read more"))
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
            /// Same toggle as the performance section, applied to the general views.
            /// </summary>
            private void ActionGeneralReadMoreTextView(object sender, EventArgs e)
            {
                string readMore = GeneralReadMoreTextView.Text;
                if (readMore.Equals("Read more"))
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
            /// Edit and delete reach the listener only while their layouts are enabled, since a
            /// disabled Android view does not deliver clicks; enabling is decided in
            /// OnBindViewHolder and CommentPermission.
            /// </summary>
            private void ActionEditLinearLayoutClick(object sender, EventArgs e)
            {
                if (OnCommentActionClick != null)
                {
                    OnCommentActionClick.OnEditClick(AbsoluteAdapterPosition);
                }
            }

            private void ActionDeleteLinearLayoutClick(object sender, EventArgs e)
            {
                if (OnCommentActionClick != null)
                {
                    OnCommentActionClick.OnDeleteClick(AbsoluteAdapterPosition);
                }
            }
        }

        /// <summary>
        /// Every position has its own view type (see GetItemViewType), yet all rows share one
        /// layout, so viewType is not used here.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            int layoutId = Resource.Layout.recyclerview_dashboard_comments;
            // attachToRoot is false because the RecyclerView adds the item view itself; the parent
            // is still passed so the layout parameters are resolved against it.
            View itemView = LayoutInflater.From(parent.Context).Inflate(layoutId, parent, false);
            AdapterDashboardCommentsViewHolder viewHolder = new AdapterDashboardCommentsViewHolder(itemView, OnCommentActionClick);
            return viewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // The position indexes RemarkList directly, so the list must not change size unless a
            // notify call follows.
            Remark remark = RemarkList[position];

            AdapterDashboardCommentsViewHolder viewHolder = holder as AdapterDashboardCommentsViewHolder;

            // Reset before deciding, because a reused holder may still show these from an earlier
            // bind.
            viewHolder.SendLinearLayout.Visibility = ViewStates.Gone;
            viewHolder.ImageviewDenote.Visibility = ViewStates.Gone;
            // With IsTriggerSent equal to 2 the row shows the success icon and the row send button
            // with its success drawable; any other value leaves both hidden.
            if (remark.IsTriggerSent == 2)
            {
                viewHolder.ImageviewDenote.Visibility = ViewStates.Visible;
                viewHolder.ImageviewDenote.SetImageResource(Resource.Drawable.success);
                viewHolder.SendLinearLayout.Visibility = ViewStates.Visible;
                viewHolder.SendImageView.SetImageResource(Resource.Drawable.ic_success_send);
            }

            // Converts the stored timestamp from the yyyy-MM-ddTHH:mm:ss pattern into
            // month/day/year with a 12-hour clock and AM/PM marker. The invariant culture keeps
            // the marker and digits independent of the device locale.
            string date = DateTimeFormat.ConvertDateTimeFormat(remark.AssessmentDate,
                    "yyyy-MM-dd'T'HH:mm:ss", "MM/dd/yyyy, hh:mm tt", CultureInfo.InvariantCulture);

            // A null or empty score adds nothing and the line is just the date; otherwise
            // ScoreSummary follows after " | ".
            string score = string.Empty;
            if (!string.IsNullOrEmpty(remark.ScoreSummary))
            {
                score = " | " + remark.ScoreSummary;
            }

            viewHolder.DateTextView.Text = date + score;

            // A section counts as empty only when its text, document name and cloud path are all
            // null or empty; a section with only a file is not empty.
            bool performanceCommentEmpty = string.IsNullOrEmpty(remark.Performance) &&
                                           string.IsNullOrEmpty(remark.PerformanceDocumentName) &&
                                           string.IsNullOrEmpty(remark.PerformanceCloudFilePath);

            bool attitudeCommentEmpty = string.IsNullOrEmpty(remark.Attitude) &&
                                        string.IsNullOrEmpty(remark.AttitudeDocumentName) &&
                                        string.IsNullOrEmpty(remark.AttitudeCloudFilePath);

            bool maintenanceCommentEmpty = string.IsNullOrEmpty(remark.Maintenance) &&
                                           string.IsNullOrEmpty(remark.MaintenanceDocumentName) &&
                                           string.IsNullOrEmpty(remark.MaintenanceCloudFilePath);

            bool generalCommentEmpty = string.IsNullOrEmpty(remark.General) &&
                                       string.IsNullOrEmpty(remark.GeneralDocumentName) &&
                                       string.IsNullOrEmpty(remark.GeneralCloudFilePath);

            // Each call fills one section on its own; the four share only the Remarks formatting.
            SetCommentData(viewHolder.PerformanceTextView, viewHolder.PerformanceReadMoreTextView, viewHolder.PerformanceMoreTextView, viewHolder.PerformanceFileLinearLayout, viewHolder.PerformanceFileTextView, viewHolder.PerformanceDivider, remark.Performance, remark.PerformanceCategory, remark.PerformanceDocumentName, remark.PerformanceCloudFilePath, performanceCommentEmpty);
            SetCommentData(viewHolder.AttitudeTextView, viewHolder.AttitudeReadMoreTextView, viewHolder.AttitudeMoreTextView, viewHolder.AttitudeFileLinearLayout, viewHolder.AttitudeFileTextView, viewHolder.AttitudeDivider, remark.Attitude, remark.AttitudeCategory, remark.AttitudeDocumentName, remark.AttitudeCloudFilePath, attitudeCommentEmpty);
            SetCommentData(viewHolder.MaintenanceTextView, viewHolder.MaintenanceReadMoreTextView, viewHolder.MaintenanceMoreTextView, viewHolder.MaintenanceFileLinearLayout, viewHolder.MaintenanceFileTextView, viewHolder.MaintenanceDivider, remark.Maintenance, remark.MaintenanceCategory, remark.MaintenanceDocumentName, remark.MaintenanceCloudFilePath, maintenanceCommentEmpty);
            SetCommentData(viewHolder.GeneralTextView, viewHolder.GeneralReadMoreTextView, viewHolder.GeneralMoreTextView, viewHolder.GeneralFileLinearLayout, viewHolder.GeneralFileTextView, viewHolder.GeneralDivider, remark.General, remark.GeneralCategory, remark.GeneralDocumentName, remark.GeneralCloudFilePath, generalCommentEmpty);

            // Must run before SetCommentStatus and SetCommentSendPermission, which only ever show
            // icons for non-empty sections and rely on this reset to hide the rest.
            HandleSendCommentVisibility(viewHolder);

            // The menu path returns early. The per-section status and send icons stay hidden, and
            // edit, delete and send are enabled without the author or permission checks below.
            if (_isFromMenu)
            {
                SetProfileData(viewHolder, remark.EmpFirstName, remark.EmpLastName, remark.EmpImgPath);
                HandleActionSelection(viewHolder, true);
                return;
            }

            // Outside the menu, the avatar and name are the assessor's (FirstName, LastName,
            // AssessmentByImgPath).
            SetProfileData(viewHolder, remark.FirstName, remark.LastName, remark.AssessmentByImgPath);

            // With IsTriggerSent equal to 2, the actions are enabled and binding stops here, so
            // the per-section icons stay hidden.
            if (remark.IsTriggerSent == 2)
            {
                HandleActionSelection(viewHolder, true);
                return;
            }
            // All row actions start disabled here; only the author branch below can enable them
            // again.
            HandleActionSelection(viewHolder, false);

            // Status icons depend only on the remark, not on who is viewing it, so they are set
            // before the author check.
            SetCommentStatus(viewHolder.PerformanceDenoteImageView, remark.IsPerformanceCommentSend, performanceCommentEmpty, remark.IsTriggerSent);
            SetCommentStatus(viewHolder.AttitudeDenoteImageView, remark.IsAttitudeCommentSend, attitudeCommentEmpty, remark.IsTriggerSent);
            SetCommentStatus(viewHolder.MaintenanceDenoteImageView, remark.IsMaintenanceCommentSend, maintenanceCommentEmpty, remark.IsTriggerSent);
            SetCommentStatus(viewHolder.GeneralDenoteImageView, remark.IsGeneralRemarkSend, generalCommentEmpty, remark.IsTriggerSent);

            // The stored userId is compared with the assessor id. Only the author gets the row
            // send action, the per-section send buttons and a permission check for edit and
            // delete.
            if (remark.AssessmentById == SharedPreference.GetInt(_context, "userId"))
            {
                viewHolder.SendLinearLayout.Selected = true;
                viewHolder.SendLinearLayout.Enabled = true;

                SetCommentSendPermission(viewHolder.PerformanceSendImageView, remark.IsPerformanceCommentSend, performanceCommentEmpty, remark.IsTriggerSent);
                SetCommentSendPermission(viewHolder.AttitudeSendImageView, remark.IsAttitudeCommentSend, attitudeCommentEmpty, remark.IsTriggerSent);
                SetCommentSendPermission(viewHolder.MaintenanceSendImageView, remark.IsMaintenanceCommentSend, maintenanceCommentEmpty, remark.IsTriggerSent);
                SetCommentSendPermission(viewHolder.GeneralSendImageView, remark.IsGeneralRemarkSend, generalCommentEmpty, remark.IsTriggerSent);

                // For non-admins this returns to OnBindViewHolder at its first await, so binding
                // finishes before edit or delete may be enabled.
                CommentPermission(viewHolder, _empRelation, _departmentId, _teamType, remark);
            }
        }

        private void SetProfileData(AdapterDashboardCommentsViewHolder viewHolder, string firstName, string lastName, string imagePath)
        {
            // Initials take the first character of each name. An empty or null first or last name
            // adds no letter.
            viewHolder.EmployeeNameTextView.Text = NameUtility.Initials(firstName, lastName);
            if (string.IsNullOrEmpty(imagePath))
            {
                // Cancels any load still pending for this view, so an earlier row's image cannot
                // arrive after the view was cleared.
                Picasso.With(_context).CancelRequest(viewHolder.EmployeeImageView);
                viewHolder.EmployeeImageView.SetImageDrawable(null);
                viewHolder.EmployeeNameTextView.Visibility = ViewStates.Visible;
            }
            else
            {
                viewHolder.EmployeeNameTextView.Visibility = ViewStates.Gone;
                // The image is only loaded when a path exists. With no path, the previous row's
                // image is cleared from EmployeeImageView.
                Picasso.With(_context).Load(imagePath).Resize(300,300)
                   .CenterCrop().Into(viewHolder.EmployeeImageView);
            }
            // Null names concatenate as empty strings, so a missing last name leaves a trailing
            // space.
            viewHolder.NameTextView.Text = firstName + " " + lastName;
        }

        /// <summary>
        /// Sets Selected and Enabled together on all three actions. Selected changes the view's
        /// drawable state, and Enabled decides whether clicks are delivered.
        /// </summary>
        private void HandleActionSelection(AdapterDashboardCommentsViewHolder viewHolder, bool enabled)
        {
            viewHolder.SendLinearLayout.Selected = enabled;
            viewHolder.SendLinearLayout.Enabled = enabled;

            viewHolder.EditLinearLayout.Selected = enabled;
            viewHolder.EditLinearLayout.Enabled = enabled;

            viewHolder.DeleteLinearLayout.Selected = enabled;
            viewHolder.DeleteLinearLayout.Enabled = enabled;

        }

        /// <summary>
        /// Sets visibility for one section's text, full text, toggle, divider and file area. An
        /// empty section hides everything; otherwise the text is handled first, then the divider is
        /// shown, then the file area is shown only when a document name or cloud path exists.
        /// </summary>
        private void SetCommentData(TextView remarkTextView, TextView readMoreTextView,
                                                TextView moreTextView, LinearLayout fileLinearLayout,
                                                TextView fileTextView, View divider,
                                                string remark, string category, string documentName,
                                                string cloudFilePath, bool commentEmpty)
        {
            if (commentEmpty)
            {
                remarkTextView.Visibility = ViewStates.Gone;
                readMoreTextView.Visibility = ViewStates.Gone;
                moreTextView.Visibility = ViewStates.Gone;
                fileLinearLayout.Visibility = ViewStates.Gone;
                divider.Visibility = ViewStates.Gone;
                return;
            }

            if (!string.IsNullOrEmpty(remark))
            {
                remarkTextView.SetText(Remarks(category, remark), TextView.BufferType.Spannable);
                remarkTextView.Visibility = ViewStates.Visible;

                string text = category + " - " + remark;
                // The limit applies to the combined "category - remark" string. Example: a
                // category of 6 characters plus " - " (3) plus a 142-character remark gives 151,
                // so the toggle appears; a 141-character remark gives exactly 150 and the toggle
                // stays hidden.
                if (text.Length > 150)
                {
                    readMoreTextView.Visibility = ViewStates.Visible;

                    // Both views hold the same spanned text. The Tag left by the click handler
                    // picks which one is visible, so an expanded section stays expanded after
                    // rebinding.
                    moreTextView.SetText(Remarks(category, remark), TextView.BufferType.Spannable);
                    if ((int)readMoreTextView.Tag == ReadMore)
                    {
                        readMoreTextView.Text = "Read more";
                        moreTextView.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        readMoreTextView.Text = "Read less";
                        moreTextView.Visibility = ViewStates.Visible;
                        remarkTextView.Visibility = ViewStates.Gone;
                    }
                }
                else
                {
                    // Short text hides the toggle but leaves the Tag unchanged, so if this holder
                    // later gets text over 150 characters, it opens in whichever state the Tag
                    // last held.
                    readMoreTextView.Visibility = ViewStates.Gone;
                    moreTextView.Visibility = ViewStates.Gone;
                }
            }
            else
            {
                // There is no text, but a file may still follow, so the divider below is shown in
                // this case too.
                remarkTextView.Visibility = ViewStates.Gone;
                readMoreTextView.Visibility = ViewStates.Gone;
                moreTextView.Visibility = ViewStates.Gone;
            }

            divider.Visibility = ViewStates.Visible;

            // With neither a document name nor a cloud path, the file area is hidden and the
            // method ends; a section that reaches this point has text.
            if (string.IsNullOrEmpty(documentName) && string.IsNullOrEmpty(cloudFilePath))
            {
                fileLinearLayout.Visibility = ViewStates.Gone;
                return;
            }

            // A file-only section still shows its category line: Remarks with an empty remark
            // gives the coloured category followed by " - " and nothing after it.
            if (string.IsNullOrEmpty(remark))
            {
                remarkTextView.Visibility = ViewStates.Visible;
                remarkTextView.SetText(Remarks(category, remark), TextView.BufferType.Spannable);
            }

            fileLinearLayout.Visibility = ViewStates.Visible;

            string file;
            // The cloud path wins when both exist and is shown whole. Otherwise the name after the
            // first '$' is shown: "12$report.pdf" becomes "report.pdf". With no '$', IndexOf gives
            // -1 and Substring(0) keeps the whole name.
            if (!string.IsNullOrEmpty(cloudFilePath))
            {
                file = cloudFilePath;
            }
            else
            {
                int fileNameIndex = documentName.IndexOf('$');
                file = documentName.Substring(fileNameIndex + 1);
            }

            fileTextView.Text = file;
        }

        /// <summary>
        /// Acts only on non-empty sections; empty ones keep the Gone state set by
        /// HandleSendCommentVisibility. With trigger value 0 the button is always shown; otherwise
        /// it is hidden only when the section's send value is 2. Example: trigger 1 with send 0
        /// gives Visible, and trigger 1 with send 2 gives Gone.
        /// </summary>
        private void SetCommentSendPermission(ImageView sendImageView, int isCommentSend, bool commentEmpty, int isTriggerSent)
        {
            if (!commentEmpty)
            {
                if (isTriggerSent == 0)
                {
                    sendImageView.Visibility = ViewStates.Visible;
                }
                else
                {
                    sendImageView.Visibility = isCommentSend == 2 ? ViewStates.Gone : ViewStates.Visible;
                }
            }
        }

        /// <summary>
        /// Takes the same inputs as SetCommentSendPermission but picks an icon instead of a
        /// visibility. It shows the success drawable only when the trigger value is non-zero and
        /// the section's send value is 2, and recently_rewards in every other non-empty case.
        /// </summary>
        private void SetCommentStatus(ImageView denoteImageView, int isCommentSend, bool commentEmpty, int isTriggerSent)
        {
            if (!commentEmpty)
            {
                denoteImageView.Visibility = ViewStates.Visible;
                if (isTriggerSent == 0)
                {
                    denoteImageView.SetImageResource(Resource.Drawable.recently_rewards);
                }
                else
                {
                    denoteImageView.SetImageResource(isCommentSend == 2 ? Resource.Drawable.success : Resource.Drawable.recently_rewards);
                }
            }
        }

        /// <summary>
        /// This is async void. The two permission lookups complete after OnBindViewHolder has
        /// already returned. A late result is applied only while the holder still shows the same
        /// remark.
        /// </summary>
        private async void CommentPermission(AdapterDashboardCommentsViewHolder viewHolder, int empRelation, int departmentId, int teamType, Remark remark)
        {
            // Holds the performance, attitude and maintenance text, document name and cloud path,
            // nine values in all; delete is enabled only when at least one of them is non-empty.
            // The general section's fields are not in this array.
            string[] inputs = { remark.Performance, remark.PerformanceDocumentName, remark.PerformanceCloudFilePath,
                                remark.Attitude, remark.AttitudeDocumentName, remark.AttitudeCloudFilePath,
                                remark.Maintenance, remark.MaintenanceDocumentName, remark.MaintenanceCloudFilePath };

            // Admins skip the lookups. Edit is enabled at once and delete under the nine-value
            // rule, all before this method returns.
            if (SharedPreference.GetBoolean(_context, "admin"))
            {
                viewHolder.EditLinearLayout.Selected = true;
                viewHolder.EditLinearLayout.Enabled = true;
                if (!inputs.All(x => string.IsNullOrEmpty(x)))
                {
                    viewHolder.DeleteLinearLayout.Selected = true;
                    viewHolder.DeleteLinearLayout.Enabled = true;
                }
            }
            else
            {
                EmployeeDepartment employeeDepartment;
                // Department matching is by equality with the stored "departmentId" preference.
                // Any mismatch counts as Outside.
                if (departmentId == SharedPreference.GetInt(_context, "departmentId"))
                {
                    employeeDepartment = EmployeeDepartment.Inside;
                }
                else
                {
                    employeeDepartment = EmployeeDepartment.Outside;
                }

                // Each await can finish after the holder has been recycled or rebound, so each
                // result passes through IsBoundTo before it touches any view. The two lookups run
                // one after the other, not in parallel.
                bool isEditComment = await ActionPermissionOperation.IsEditComment(App.Database, empRelation, employeeDepartment, teamType, _protectionLevel);
                if (isEditComment && IsBoundTo(viewHolder, remark))
                {
                    viewHolder.EditLinearLayout.Selected = true;
                    viewHolder.EditLinearLayout.Enabled = true;
                }

                bool isDeleteComment = await ActionPermissionOperation.IsDeleteComment(App.Database, empRelation, employeeDepartment, teamType, _protectionLevel);
                if (isDeleteComment && IsBoundTo(viewHolder, remark))
                {
                    // A positive delete answer still needs the nine-value rule before delete is
                    // enabled.
                    if (!inputs.All(x => string.IsNullOrEmpty(x)))
                    {
                        viewHolder.DeleteLinearLayout.Selected = true;
                        viewHolder.DeleteLinearLayout.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// True only when the holder sits at a valid position and the list entry there is the very
        /// same Remark object. A holder with no position reports -1 and fails the range check;
        /// after FilterList swaps the list, a new object at that position fails the reference test
        /// even if its data is equal.
        /// </summary>
        private bool IsBoundTo(AdapterDashboardCommentsViewHolder viewHolder, Remark remark)
        {
            int position = viewHolder.AbsoluteAdapterPosition;
            return position >= 0 && position < RemarkList.Count && ReferenceEquals(RemarkList[position], remark);
        }

        /// <summary>
        /// Hides all eight per-section icons so each bind starts from a known state; later steps
        /// switch only some of them back on.
        /// </summary>
        private void HandleSendCommentVisibility(AdapterDashboardCommentsViewHolder viewHolder)
        {
            viewHolder.PerformanceDenoteImageView.Visibility = ViewStates.Gone;
            viewHolder.PerformanceSendImageView.Visibility = ViewStates.Gone;
            viewHolder.AttitudeDenoteImageView.Visibility = ViewStates.Gone;
            viewHolder.AttitudeSendImageView.Visibility = ViewStates.Gone;
            viewHolder.MaintenanceDenoteImageView.Visibility = ViewStates.Gone;
            viewHolder.MaintenanceSendImageView.Visibility = ViewStates.Gone;
            viewHolder.GeneralDenoteImageView.Visibility = ViewStates.Gone;
            viewHolder.GeneralSendImageView.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Reads the current list on every call, so the count follows FilterList without extra
        /// bookkeeping.
        /// </summary>
        public override int ItemCount => RemarkList.Count;

        /// <summary>
        /// The id is the position itself, so it changes when rows move and does not identify a
        /// Remark.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// Returning the position makes every row its own view type. RecyclerView's pool then
        /// reuses a holder only for the same position, and OnCreateViewHolder builds a new holder
        /// the first time each position needs one.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return position;
        }


        /// <summary>
        /// Puts the category in a font tag with the colour given in the markup and joins it to the
        /// remark with " - ". From API level N the options overload is used with ModeLegacy; older
        /// versions use the single-argument overload.
        /// </summary>
        private Android.Text.ISpanned Remarks(string remarkType, string remark)
        {
            Android.Text.ISpanned formattable;

            if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
            {
                formattable = Android.Text.Html.FromHtml($"<font color=\"#3C9AEF\">{remarkType}</font> - {remark}", Android.Text.FromHtmlOptions.ModeLegacy);
            }
            else
            {
                formattable = Android.Text.Html.FromHtml($"<font color=\"#3C9AEF\">{remarkType}</font> - {remark}");
            }

            return formattable;
        }

        /// <summary>
        /// Stores the given list reference without copying it and rebinds every row. Pending
        /// CommentPermission calls for old rows then fail IsBoundTo unless the same Remark object
        /// sits at the same position.
        /// </summary>
        public void FilterList(List<Remark> remarkList)
        {
            RemarkList = remarkList;
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Implemented by the list's owner; every method receives the adapter position read at
        /// click time. OnPreviewClick gets the section as a Comment value, and OnSendCommentClick
        /// gets it as an int.
        /// </summary>
        public interface IOnCommentActionClick
        {
            void OnPreviewClick(int position, Comment comment);
            void OnEditClick(int position);
            void OnDeleteClick(int position);
            void OnSendClick(int position);
            void OnSendCommentClick(int position, int remarkId);
        }
    }
}
