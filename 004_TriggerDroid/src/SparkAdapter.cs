/*
 * Binds a list of SparkData records to RecyclerView rows. OnCreateViewHolder inflates one layout
 * into a SparkAdapterViewHolder, and OnBindViewHolder fills in the row: the author's initials or
 * picture, category, date, remarks with a coloured prefix and a read more toggle, attachment
 * preview state, the newest reply and a privacy star. Edit and delete are disabled on every bind,
 * and SparkPermission may switch them on later. It reads the admin flag, user id and department id
 * from SharedPreference and queries ActionPermissionOperation against App.Database. Row taps go
 * from the holder to the static OnSparkActionClick listener with the row's adapter position, and
 * FilterList swaps the backing list and redraws every row.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using ImageViews.Rounded;
using Square.Picasso;

namespace Trigger.Droid
{
    public class SparkAdapter : RecyclerView.Adapter
    {
        private readonly Context _context;
        /// <summary>
        /// Static, so every SparkAdapter and every holder share one listener, and each new adapter
        /// replaces it for rows of any older one as well. Holders read it when clicked, not when
        /// bound.
        /// </summary>
        public static IOnSparkActionClick OnSparkActionClick;
        /// <summary>
        /// Public and settable, but assigning it directly does not notify the RecyclerView;
        /// FilterList assigns and notifies.
        /// </summary>
        public List<SparkData> SparkDataList { get; set; }
        /// <summary>
        /// Values stored in ReadMoreTextView.Tag: ReadMore (0) means the remarks are collapsed,
        /// ReadLess (1) means they are expanded.
        /// </summary>
        public const int ReadMore = 0;
        public const int ReadLess = 1;
        /// <summary>
        /// These four values are fixed for the adapter's lifetime and are fed to the permission
        /// lookups of every row, not taken from each SparkData.
        /// </summary>
        private readonly int _empRelation;
        private readonly int _departmentId;
        private readonly int _teamType;
        private readonly int _protectionLevel;

        public SparkAdapter(Context context, List<SparkData> sparkDataList, int empRelation, int departmentId,
            int teamType, int protectionLevel, IOnSparkActionClick onSparkActionClick)
        {
            _context = context;
            SparkDataList = sparkDataList;
            _empRelation = empRelation;
            _departmentId = departmentId;
            _teamType = teamType;
            _protectionLevel = protectionLevel;
            OnSparkActionClick = onSparkActionClick;
        }

        /// <summary>
        /// viewType is ignored, so every row inflates layout_spark_adapter whatever GetItemViewType
        /// reports.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            int layoutId = Resource.Layout.layout_spark_adapter;
            var view = LayoutInflater.From(parent.Context).Inflate(layoutId, parent, false);
            var viewHolder = new SparkAdapterViewHolder(view);
            return viewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var sparkData = SparkDataList[position];
            // The cast relies on OnCreateViewHolder only creating SparkAdapterViewHolder; with any
            // other holder type viewHolder would be null.
            var viewHolder = holder as SparkAdapterViewHolder;

            // Initials are the first character of each name, and they are set only when both names
            // are non-empty, which is what makes Substring(0, 1) valid.
            if (!string.IsNullOrEmpty(sparkData.SparkByFirstName) && !string.IsNullOrEmpty(sparkData.SparkByLastName))
            {
                viewHolder.EmployeeNameTextView.Text = sparkData.SparkByFirstName.Substring(0, 1) + sparkData.SparkByLastName.Substring(0, 1);
            }


            // With an image path the initials are hidden and Picasso fills the image view; without
            // one the view is cleared, so a recycled row does not show an earlier entry's picture
            // under the initials.
            if (!string.IsNullOrEmpty(sparkData.SparkByImgPath))
            {
                viewHolder.EmployeeNameTextView.Visibility = ViewStates.Gone;
                Picasso.With(_context).Load(sparkData.SparkByImgPath).Resize(300, 300).CenterCrop().Into(viewHolder.EmployeeImageView);
            }
            else
            {
                Picasso.With(_context).CancelRequest(viewHolder.EmployeeImageView);
                viewHolder.EmployeeImageView.SetImageDrawable(null);
                viewHolder.EmployeeNameTextView.Visibility = ViewStates.Visible;
            }

            // IsSparkSent equal to 1 counts as sent, here for the marker and below for the reply
            // block; any other value counts as not sent.
            viewHolder.ImageviewDenote.Visibility = sparkData.IsSparkSent == 1 ? ViewStates.Visible : ViewStates.Gone;

            viewHolder.CategoryTextView.Text = sparkData.Category;
            viewHolder.ClassificationTextView.Text = sparkData.Classification;
            viewHolder.GivenByTextView.Text = sparkData.SparkByFirstName + " " + sparkData.SparkByLastName;
            // The spark date goes through the FromUtc variant of DateTimeFormat, while reply dates
            // in SetReplyDate use ConvertDateTimeFormat; both get the same input and output
            // patterns and the invariant culture.
            viewHolder.DateTimeTextView.Text = DateTimeFormat.ConvertDateTimeFormatFromUtc(sparkData.SparkDate, "yyyy-MM-dd'T'HH:mm:ss", "MM/dd/yyyy, hh:mm tt", CultureInfo.InvariantCulture);

            viewHolder.RemarksTextView.SetText(Remarks(sparkData.Remarks), TextView.BufferType.Spannable);
            // Visibility is reset before the length check so that a holder last shown expanded, or
            // bound to a long remark, starts visible again; only the expanded branch below hides
            // it once more.
            viewHolder.RemarksTextView.Visibility = ViewStates.Visible;

            // The length test counts the 8-character "Spark - " prefix that Remarks adds, so the
            // toggle appears once the remark itself exceeds 142 characters: a 143-character remark
            // gives 151 > 150, while a 142-character one gives exactly 150 and no toggle.
            var prefixedRemarks = "Spark - " + sparkData.Remarks;
            if (prefixedRemarks.Length > 150)
            {
                viewHolder.ReadMoreTextView.Visibility = ViewStates.Visible;
                viewHolder.RemarksMoreTextView.SetText(Remarks(sparkData.Remarks), TextView.BufferType.Spannable);
                // The expanded state lives in the holder's ReadMoreTextView.Tag rather than in
                // SparkData, so it stays with this holder across rebinds; the click handler keeps
                // the tag and the button text in step.
                if ((int)viewHolder.ReadMoreTextView.Tag == ReadMore)
                {
                    viewHolder.ReadMoreTextView.Text = "Read more";
                    viewHolder.RemarksMoreTextView.Visibility = ViewStates.Gone;
                }
                else
                {
                    viewHolder.ReadMoreTextView.Text = "Read less";
                    viewHolder.RemarksMoreTextView.Visibility = ViewStates.Visible;
                    viewHolder.RemarksTextView.Visibility = ViewStates.Gone;
                }
            }
            else
            {
                viewHolder.ReadMoreTextView.Visibility = ViewStates.Gone;
                viewHolder.RemarksMoreTextView.Visibility = ViewStates.Gone;
            }

            // Preview is disabled only when both the document name and the cloud file path are
            // null or empty; either one alone enables it, and Selected is always set to the same
            // value as Enabled.
            if (string.IsNullOrEmpty(sparkData.DocumentName) && string.IsNullOrEmpty(sparkData.CloudFilePath))
            {
                viewHolder.PreviewLinearLayout.Selected = false;
                viewHolder.PreviewLinearLayout.Enabled = false;
            }
            else
            {
                viewHolder.PreviewLinearLayout.Selected = true;
                viewHolder.PreviewLinearLayout.Enabled = true;
            }
            // Edit and delete are cleared on every bind so a recycled holder does not keep the
            // previous item's permissions; SparkPermission may turn them back on.
            viewHolder.EditLinearLayout.Selected = false;
            viewHolder.EditLinearLayout.Enabled = false;
            viewHolder.DeleteLinearLayout.Selected = false;
            viewHolder.DeleteLinearLayout.Enabled = false;


            // SparkPermission is async void and is not awaited, so edit and delete can become
            // enabled after this method returns; if the holder is rebound before the lookups
            // finish, the older result is discarded.
            SparkPermission(viewHolder, sparkData.SparkBy, _empRelation, _departmentId, _teamType);

            // Replies are shown only for sent sparks that are not private (SparkPrivacy 1);
            // otherwise the reply area, the reply count and the divider line are all hidden.
            if (sparkData.IsSparkSent == 1 && sparkData.SparkPrivacy != 1)
            {
                SetReplyDate(viewHolder, sparkData);
            }
            else
            {
                viewHolder.LinearLayoutReply.Visibility = ViewStates.Gone;
                viewHolder.LinearLayoutReplyCount.Visibility = ViewStates.Gone;
                viewHolder.View.Visibility = ViewStates.Gone;
            }

            // SparkPrivacy 1 shows the star here and also suppresses the reply block above.
            viewHolder.ImageViewStar.Visibility = sparkData.SparkPrivacy == 1 ? ViewStates.Visible : ViewStates.Gone;

        }

        /// <summary>
        /// Fills the reply area from the single most recent reply while the count shows all
        /// replies; it is only called for sent, non-private sparks.
        /// </summary>
        private void SetReplyDate(SparkAdapterViewHolder viewHolder, SparkData sparkData)
        {
            // A null or empty reply list takes the else branch at the end and hides the reply area
            // and the count text.
            if (sparkData.SparkReplys != null && sparkData.SparkReplys.Count > 0)
            {
                viewHolder.LinearLayoutReply.Visibility = ViewStates.Visible;
                viewHolder.View.Visibility = ViewStates.Visible;
                viewHolder.LinearLayoutReplyCount.Visibility = ViewStates.Visible;
                viewHolder.TextViewReplyCount.Visibility = ViewStates.Visible;

                var replyCount = sparkData.SparkReplys.Count;
                viewHolder.TextViewReplyCount.Text = replyCount.ToString();

                // Sorting by ReplyDate descending puts the entry that orders highest first, and
                // every field below is read from that list[0] only.
                var list = sparkData.SparkReplys.OrderByDescending(d => d.ReplyDate).ToList();

                // This follows the same initials rule as the spark author, so names are only
                // indexed when both are non-empty.
                if (!string.IsNullOrEmpty(list[0].ReplyByFirstName) && !string.IsNullOrEmpty(list[0].ReplyByLastName))
                {
                    viewHolder.EmployeeNameReplyTextView.Text =
                        list[0].ReplyByFirstName.Substring(0, 1) + list[0].ReplyByLastName.Substring(0, 1);
                }
                // This mirrors the author image: without a path the pending Picasso load is
                // cancelled and the view cleared so the initials show instead of an earlier
                // picture.
                if (string.IsNullOrEmpty(list[0].ReplyByImgPath))
                {
                    Picasso.With(_context).CancelRequest(viewHolder.EmployeeReplyImageView);
                    viewHolder.EmployeeReplyImageView.SetImageDrawable(null);
                    viewHolder.EmployeeNameReplyTextView.Visibility = ViewStates.Visible;
                }
                else
                {
                    viewHolder.EmployeeNameReplyTextView.Visibility = ViewStates.Gone;
                    Picasso.With(_context).Load(list[0].ReplyByImgPath).Resize(300, 300).CenterCrop().Into(viewHolder.EmployeeReplyImageView);
                }

                viewHolder.NameTextView.Text = list[0].ReplyByFirstName + " " + list[0].ReplyByLastName;

                var formattedDate = DateTimeFormat.ConvertDateTimeFormat(list[0].ReplyDate, "yyyy-MM-dd'T'HH:mm:ss",
                    "MM/dd/yyyy, hh:mm tt", CultureInfo.InvariantCulture);

                viewHolder.DateTimeReplyTextView.Text = formattedDate;

                if (!string.IsNullOrEmpty(list[0].Reply))
                {
                    viewHolder.ReplyTextView.Visibility = ViewStates.Visible;
                    viewHolder.ReplyTextView.Text = list[0].Reply;
                }
                else
                {
                    viewHolder.ReplyTextView.Visibility = ViewStates.Gone;
                }

                if (string.IsNullOrEmpty(list[0].DocumentName) && string.IsNullOrEmpty(list[0].CloudFilePath))
                {
                    viewHolder.FileLinearLayout.Visibility = ViewStates.Gone;
                }
                else
                {
                    viewHolder.FileLinearLayout.Visibility = ViewStates.Visible;

                    string fileName;
                    // A cloud path takes priority over a document name. A document name is shown
                    // from after its first '$': for "12$plan.pdf", IndexOf gives 2, so the text is
                    // "plan.pdf". With no '$', IndexOf returns -1 and Substring(0) keeps the whole
                    // name.
                    if (!string.IsNullOrEmpty(list[0].CloudFilePath))
                    {
                        fileName = list[0].CloudFilePath;
                    }
                    else
                    {
                        fileName = list[0].DocumentName
                            .Substring(list[0].DocumentName.IndexOf('$') + 1);
                    }

                    viewHolder.FileTextView.Text = fileName;
                }
            }
            else
            {
                viewHolder.LinearLayoutReply.Visibility = ViewStates.Gone;
                viewHolder.TextViewReplyCount.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Decides edit and delete access for one row. An admin gets both at once; otherwise only
        /// the spark's author (sparkBy equal to the stored userId) can get either, each through its
        /// own lookup. Anyone else keeps the disabled state set in OnBindViewHolder.
        /// </summary>
        private async void SparkPermission(SparkAdapterViewHolder viewHolder, int sparkBy, int empRelation,
            int departmentId, int teamType)
        {
            // Each call bumps the holder's counter and keeps its own value. After every await it
            // compares that value with the counter, so a newer bind of the same holder makes this
            // call stop before touching the views. The admin path also bumps the counter, which
            // discards lookups still pending from an earlier bind.
            var request = ++viewHolder.PermissionRequest;
            var isAdmin = SharedPreference.GetBoolean(_context, "admin");
            if (isAdmin)
            {
                viewHolder.EditLinearLayout.Selected = true;
                viewHolder.EditLinearLayout.Enabled = true;
                viewHolder.DeleteLinearLayout.Selected = true;
                viewHolder.DeleteLinearLayout.Enabled = true;
                return;
            }

            var empId = SharedPreference.GetInt(_context, "userId");
            if (sparkBy == empId)
            {

                EmployeeDepartment employeeDepartment;
                var empDepartmentId = SharedPreference.GetInt(_context, "departmentId");
                // Inside when the spark's department equals the user's stored departmentId,
                // Outside otherwise; the result is passed to both lookups together with the
                // relation, team type and protection level.
                if (departmentId == empDepartmentId)
                {
                    employeeDepartment = EmployeeDepartment.Inside;
                }
                else
                {
                    employeeDepartment = EmployeeDepartment.Outside;
                }

                // The two lookups run one after the other, so edit can already be enabled while
                // the delete lookup is still pending.
                var isEdit = await ActionPermissionOperation.IsEditSpark(App.Database, empRelation,
                    employeeDepartment, teamType, _protectionLevel);
                if (request != viewHolder.PermissionRequest)
                {
                    return;
                }
                if (isEdit)
                {
                    viewHolder.EditLinearLayout.Selected = true;
                    viewHolder.EditLinearLayout.Enabled = true;
                }

                var isDelete = await ActionPermissionOperation.IsDeleteSpark(App.Database, empRelation,
                    employeeDepartment, teamType, _protectionLevel);
                if (request != viewHolder.PermissionRequest)
                {
                    return;
                }
                if (isDelete)
                {
                    viewHolder.DeleteLinearLayout.Selected = true;
                    viewHolder.DeleteLinearLayout.Enabled = true;
                }
            }
        }

        public override int ItemCount
        {
            // Reads the current SparkDataList, so the count follows FilterList replacements.
            get { return SparkDataList.Count; }
        }

        public override long GetItemId(int position)
        {
            // Ids are positions, not identities of SparkData items.
            return position;
        }

        public override int GetItemViewType(int position)
        {
            // Each position reports its own view type number, which OnCreateViewHolder does not
            // use.
            return position;
        }

        /// <summary>
        /// Finds every child view once and wires each click handler once in its constructor; after
        /// that, OnBindViewHolder and SparkPermission only write to these properties.
        /// </summary>
        public class SparkAdapterViewHolder : RecyclerView.ViewHolder
        {
            public RoundedImageView EmployeeImageView { get; set; }
            public TextView EmployeeNameTextView { get; set; }
            public TextView CategoryTextView { get; set; }
            public TextView ClassificationTextView { get; set; }
            public TextView GivenByTextView { get; set; }
            public TextView DateTimeTextView { get; set; }
            public TextView RemarksTextView { get; set; }
            public TextView RemarksMoreTextView { get; set; }
            public TextView ReadMoreTextView { get; set; }
            public LinearLayout PreviewLinearLayout { get; set; }
            public LinearLayout EditLinearLayout { get; set; }
            public LinearLayout DeleteLinearLayout { get; set; }
            public ImageView ImageviewDenote { get; set; }

            public RoundedImageView EmployeeReplyImageView { get; set; }
            public TextView EmployeeNameReplyTextView { get; set; }
            public TextView DateTimeReplyTextView { get; set; }
            public TextView NameTextView { get; set; }
            public TextView ReplyTextView { get; set; }
            public LinearLayout LinearLayoutReply { get; set; }
            public LinearLayout LinearLayoutReplyCount { get; set; }
            public TextView TextViewReplyCount { get; set; }
            /// <summary>
            /// The view_spark_line view, shown and hidden together with the reply area.
            /// </summary>
            public View View { get; set; }
            public ImageView ImageViewStar { get; set; }
            public LinearLayout FileLinearLayout { get; set; }
            public TextView FileTextView { get; set; }
            /// <summary>
            /// Bind counter that SparkPermission uses to drop results of superseded lookups; it is
            /// only ever incremented.
            /// </summary>
            internal int PermissionRequest;

            public SparkAdapterViewHolder(View itemView) : base(itemView)
            {
                EmployeeImageView = itemView.FindViewById<RoundedImageView>(Resource.Id.imageView_spark_thumbnail);
                EmployeeReplyImageView = itemView.FindViewById<RoundedImageView>(Resource.Id.imageView_spark_reply_thumbnail);
                EmployeeNameTextView = itemView.FindViewById<TextView>(Resource.Id.textView_spark_employeeName);
                CategoryTextView = itemView.FindViewById<TextView>(Resource.Id.textView_spark_category);
                ClassificationTextView = itemView.FindViewById<TextView>(Resource.Id.textView_spark_classification);
                GivenByTextView = itemView.FindViewById<TextView>(Resource.Id.textView_spark_givenBy);
                DateTimeTextView = itemView.FindViewById<TextView>(Resource.Id.textView_spark_date);
                RemarksTextView = itemView.FindViewById<TextView>(Resource.Id.textView_spark_remarks);
                RemarksMoreTextView = itemView.FindViewById<TextView>(Resource.Id.textView_spark_remarks_more);
                ReadMoreTextView = itemView.FindViewById<TextView>(Resource.Id.textView_spark_readMore);
                DateTimeReplyTextView = itemView.FindViewById<TextView>(Resource.Id.textView_spark_reply_date);
                EmployeeNameReplyTextView = itemView.FindViewById<TextView>(Resource.Id.textView_spark_reply_employeeName);
                NameTextView = itemView.FindViewById<TextView>(Resource.Id.textView_spark_name);
                ReplyTextView = itemView.FindViewById<TextView>(Resource.Id.textView_spark_reply);
                LinearLayoutReply = itemView.FindViewById<LinearLayout>(Resource.Id.linearLayout_spark_reply);
                LinearLayoutReplyCount = itemView.FindViewById<LinearLayout>(Resource.Id.linearLayout_spark_replyCount);
                TextViewReplyCount = itemView.FindViewById<TextView>(Resource.Id.textView_spark_replyCount);
                View = itemView.FindViewById<View>(Resource.Id.view_spark_line);
                ImageViewStar = itemView.FindViewById<ImageView>(Resource.Id.imageView_spark_star);

                // The tag starts at ReadMore so a fresh holder binds collapsed; OnBindViewHolder
                // casts it back to int, so it must stay an int.
                ReadMoreTextView.Tag = ReadMore;
                ReadMoreTextView.Click += ActionReadMoreTextViewClick;

                PreviewLinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.linearLayout_spark_preview);
                EditLinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.linearLayout_spark_edit);
                DeleteLinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.linearLayout_spark_delete);
                ImageviewDenote = itemView.FindViewById<ImageView>(Resource.Id.imageView_spark_sent_block);

                PreviewLinearLayout.Click += ActionPreviewLinearLayoutClick;
                EditLinearLayout.Click += ActionEditLinearLayoutClick;
                DeleteLinearLayout.Click += ActionDeleteLinearLayoutClick;
                LinearLayoutReplyCount.Click += LinearLayoutReplyCount_Click;
                FileLinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.linearLayout_spark_reply_file);
                FileLinearLayout.Click += FileLinearLayout_Click;
                FileTextView = itemView.FindViewById<TextView>(Resource.Id.textView_spark_reply_file);
            }

            /// <summary>
            /// Click handlers pass AbsoluteAdapterPosition, which RecyclerView reports as
            /// NoPosition (-1) when the holder no longer maps to an item. The `?.` makes a tap do
            /// nothing when no listener is set.
            /// </summary>
            private void FileLinearLayout_Click(object sender, System.EventArgs e)
            {
                OnSparkActionClick?.OnAttachmentClick(AbsoluteAdapterPosition);
            }

            private void LinearLayoutReplyCount_Click(object sender, System.EventArgs e)
            {
                OnSparkActionClick?.OnViewCommentClick(AbsoluteAdapterPosition);
            }

            /// <summary>
            /// Toggles by the button's current text and writes the matching tag, so the next bind
            /// of this holder restores the same state.
            /// </summary>
            private void ActionReadMoreTextViewClick(object sender, System.EventArgs e)
            {
                var currentString = ReadMoreTextView.Text;
                if (currentString.Equals("Read more"))
                {
                    RemarksTextView.Visibility = ViewStates.Gone;
                    RemarksMoreTextView.Visibility = ViewStates.Visible;
                    ReadMoreTextView.Text = "Read less";
                    ReadMoreTextView.Tag = ReadLess;
                }
                else
                {
                    RemarksTextView.Visibility = ViewStates.Visible;
                    RemarksMoreTextView.Visibility = ViewStates.Gone;
                    ReadMoreTextView.Text = "Read more";
                    ReadMoreTextView.Tag = ReadMore;
                }
            }

            private void ActionPreviewLinearLayoutClick(object sender, System.EventArgs e)
            {
                OnSparkActionClick?.OnPreviewClick(AbsoluteAdapterPosition);
            }

            private void ActionEditLinearLayoutClick(object sender, System.EventArgs e)
            {
                OnSparkActionClick?.OnEditClick(AbsoluteAdapterPosition);
            }

            private void ActionDeleteLinearLayoutClick(object sender, System.EventArgs e)
            {
                OnSparkActionClick?.OnDeleteClick(AbsoluteAdapterPosition);
            }
        }
        /// <summary>
        /// Puts a coloured "Spark - " label in front of the remark and parses the whole string as
        /// HTML, so markup inside the remark is rendered as well. API 24 and above use the overload
        /// that takes FromHtmlOptions.ModeLegacy; older versions use the single-argument one.
        /// </summary>
        private ISpanned Remarks(string remark)
        {
            ISpanned data;
            if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
            {
                data = Html.FromHtml(
                    "<font color=\"#3C9AEF\">Spark - </font>" + remark,
                    FromHtmlOptions.ModeLegacy);
            }
            else
            {
                data = Html.FromHtml(
                    "<font color=\"#3C9AEF\">Spark - </font>" + remark);
            }

            return data;
        }

        /// <summary>
        /// Replaces the list by reference and redraws every row; the adapter does no filtering of
        /// its own.
        /// </summary>
        public void FilterList(List<SparkData> sparkDataList)
        {
            SparkDataList = sparkDataList;
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Each callback receives the tapped row's adapter position, which the receiver must map to
        /// an item itself.
        /// </summary>
        public interface IOnSparkActionClick
        {
            void OnPreviewClick(int position);
            void OnEditClick(int position);
            void OnDeleteClick(int position);
            void OnViewCommentClick(int position);
            void OnAttachmentClick(int position);
        }
    }
}
