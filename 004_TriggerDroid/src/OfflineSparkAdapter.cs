/*
 * Shows locally stored spark entries (AddNewSparkRequestModel) in a RecyclerView. Each row gets
 * the sender's photo or initials, a sync-error icon, a bold HTML sentence naming the sender and
 * receivers, a category and classification read from App.Database, a formatted date, and remarks
 * that can be expanded. Holder clicks pass the row's adapter position to the static
 * OnSparkActionClick listener, which each constructor call replaces. FilterList swaps the whole
 * list and redraws every row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.RecyclerView.Widget;
using System.Linq.Expressions;
using static Android.Graphics.BitmapFactory;
using Java.Lang;
using Trigger;
using Android.Content.Res;
using ImageViews.Rounded;
using Square.Picasso;
using static Java.Util.Jar.Attributes;
using Android.Text;
using System.Globalization;
using UColor = Android.Graphics.Color;
using Trigger.Droid;
using System.Runtime.ConstrainedExecution;
using Java.Sql;

namespace Trigger.Droid
{
    public class OfflineSparkAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Static so the nested view holder can reach it without holding the adapter. The last
        /// adapter constructed decides which listener receives clicks from every holder.
        /// </summary>
        public static IOnSparkActionClick OnSparkActionClick;
        public List<AddNewSparkRequestModel> SparkDataList { get; set; }
        readonly Context _context;
        /// <summary>
        /// Stored in ReadMoreTextView.Tag to remember per holder whether the long remark is
        /// collapsed (ReadMore) or expanded (ReadLess).
        /// </summary>
        public const int ReadMore = 0;
        public const int ReadLess = 1;

        public OfflineSparkAdapter(Context context, List<AddNewSparkRequestModel> sparkDataList, IOnSparkActionClick onSparkActionClick)
        {
            _context = context;
            SparkDataList = sparkDataList;
            OnSparkActionClick = onSparkActionClick;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Every row uses this one layout, whatever viewType is passed in.
            int layout = Resource.Layout.sparkinfo_rv_list;
            View view = LayoutInflater.From(parent.Context).Inflate(layout, parent, false);
            OfflineSparkAdapterViewHolder viewHolder = new OfflineSparkAdapterViewHolder(view);
            return viewHolder;
        }

        /// <summary>
        /// Async void, so everything up to the first await runs synchronously during the bind.
        /// Category and classification text is filled in later, when the database lookups complete.
        /// </summary>
        public override async void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var sparkData = SparkDataList[position];
            OfflineSparkAdapterViewHolder viewHolder = holder as OfflineSparkAdapterViewHolder;
            // Initials take the first character of the first and last name; an empty name adds
            // no letter.
            viewHolder.EmployeeNameTextView.Text = NameUtility.Initials(sparkData.SparkByFirstName, sparkData.SparkByLastName);

            // Cancelling any pending Picasso load keeps an earlier row's request from finishing
            // into this recycled image view. The initials are then shown instead of a picture.
            if (string.IsNullOrEmpty(sparkData.SparkByImagePath))
            {
                Picasso.With(_context).CancelRequest(viewHolder.EmployeeImageView);
                viewHolder.EmployeeImageView.SetImageDrawable(null);
                viewHolder.EmployeeNameTextView.Visibility = ViewStates.Visible;
            }
            else
            {
                viewHolder.EmployeeNameTextView.Visibility = ViewStates.Gone;
                Picasso.With(_context).Load(sparkData.SparkByImagePath).Resize(300, 300).CenterCrop().Into(viewHolder.EmployeeImageView);
            }

            viewHolder.ImageViewSyncError.Visibility = sparkData.IsError ? ViewStates.Visible : ViewStates.Gone;

            // StringSplitOptions.None keeps empty entries, and Split always returns at least one
            // element, so an empty string gives one blank receiver. For example, "Ann,Bob,Cy,Dee"
            // gives 4 entries.
            var SparkedNames = sparkData.SparkReceiverNames.Split(',', System.StringSplitOptions.None).ToList();

            var sparkBy = sparkData.SparkByFirstName + " " + sparkData.SparkByLastName;

            ISpanned names = null;

            // One name reads "X spark to A". Two read "X spark to A and B". More than two show the
            // first two and a count of the rest.
            if (SparkedNames.Count == 1)
            {
                names = Names(sparkBy, " spark to ", SparkedNames[0]);
            }
            else if (SparkedNames.Count == 2)
            {
                names = Names(sparkBy, " spark to ", SparkedNames[0], " and ", SparkedNames[1]);
            }
            else if (SparkedNames.Count > 2)
            {
                // With "Ann,Bob,Cy,Dee", count is 2, so the text becomes "Ann, Bob and 2 others".
                // With three receivers it reads "1 other".
                var count = SparkedNames.Count - 2;
                var other = count == 1 ? "1 other" : count.ToString() + " others";
                names = Names(sparkBy, " spark to ", SparkedNames[0] + ", " + SparkedNames[1], " and ", other);
            }

            viewHolder.GivenByTextView.SetText(names, TextView.BufferType.Spannable);

            // The two lookups run one after the other, category first. Their results are
            // dereferenced directly below.
            var categoryData = await App.Database.GetSparkCategory(sparkData.CategoryId);
            var classificationData = await App.Database.GetSparkClassification(sparkData.ClassificationId);

            viewHolder.CategoryTextView.Text = categoryData.Category;
            viewHolder.ClassificationTextView.Text = classificationData.Classification;
            // SparkDate is parsed as UTC in "MM/dd/yyyy HH:mm:ss" form and shown in 12-hour form
            // with AM/PM, using the invariant culture.
            viewHolder.DateTimeTextView.Text = DateTimeFormat.ConvertDateTimeFormatFromUtc(sparkData.SparkDate, "MM/dd/yyyy HH:mm:ss", "MM/dd/yyyy, hh:mm tt", CultureInfo.InvariantCulture);
            // By default the short remark view is visible. The long-remark branch below may hide
            // it again.
            viewHolder.RemarksTextView.SetText(Remarks(sparkData.Remarks), TextView.BufferType.Spannable);
            viewHolder.RemarksTextView.Visibility = ViewStates.Visible;

            var remarks = "Spark - " + sparkData.Remarks;

            // The length includes the 8-character "Spark - " prefix, so only remarks of 143 or
            // more characters (8 + 143 = 151) get the Read more toggle.
            if (remarks.Length > 150)
            {
                viewHolder.ReadMoreTextView.Visibility = ViewStates.Visible;
                viewHolder.RemarksMoreTextView.SetText((Remarks(sparkData.Remarks)), TextView.BufferType.Spannable);

                // The Tag lives on the holder's view, not on the data item. A recycled holder
                // therefore keeps the expanded state it had for its previous row, and this branch
                // makes the visibility and label match that tag.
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
                // The Tag is left as it is, so a holder's expanded state survives a bind to a
                // short remark.
                viewHolder.ReadMoreTextView.Visibility = ViewStates.Gone;
                viewHolder.RemarksMoreTextView.Visibility = ViewStates.Gone;
            }
            // Edit and delete are marked selected and enabled on every bind, whatever the previous
            // row set.
            viewHolder.EditLinearLayout.Selected = true;
            viewHolder.EditLinearLayout.Enabled = true;
            viewHolder.DeleteLinearLayout.Selected = true;
            viewHolder.DeleteLinearLayout.Enabled = true;
        }

        public override int ItemCount => SparkDataList.Count;

        /// <summary>
        /// Ids are just positions, so they shift when the list changes.
        /// </summary>
        public override long GetItemId(int position) => position;

        /// <summary>
        /// Returning the position gives each row its own view type, so RecyclerView only reuses a
        /// holder for the same position. OnCreateViewHolder ignores the type.
        /// </summary>
        public override int GetItemViewType(int position) => position;

        /// <summary>
        /// Prefixes the remark with a coloured "Spark - " label and parses it as HTML, so any
        /// markup inside the remark is also interpreted.
        /// </summary>
        private ISpanned Remarks(string remark)
        {
            // Below API 24 (N) only the single-argument FromHtml exists. Newer versions pass
            // ModeLegacy with the same markup.
            if (Android.OS.Build.VERSION.SdkInt < BuildVersionCodes.N)
            {
                var remarkTextView = "<font color=\"#3C9AEF\">" + "Spark - " + "</font>" + remark;
                return Html.FromHtml(remarkTextView);
            }
            else
            {
                var remarkTextView = "<font color=\"#3C9AEF\">" + "Spark - " + "</font>" + remark;
                return Html.FromHtml(remarkTextView, FromHtmlOptions.ModeLegacy);
            }
        }

        /// <summary>
        /// Omitted optional arguments are null, and null concatenates as an empty string. With one
        /// receiver the text therefore ends with an empty bold pair and a few spaces.
        /// </summary>
        private ISpanned Names(string sparkBy, string connector, string sparkToFirst, string and = null, string sparkToSecond = null)
        {
            if (Android.OS.Build.VERSION.SdkInt < BuildVersionCodes.N)
            {
                var namesTextView = "<b>" + sparkBy + "</b>" + connector + "<b>" + " " + sparkToFirst + " " + "</b>" + " " + and + "<b>" + " " + sparkToSecond + " " + "</b>" + " ";

                return Html.FromHtml(namesTextView);
            }
            else
            {
                var namesTextView = "<b>" + sparkBy + "</b>" + connector + "<b>" + " " + sparkToFirst + " " + "</b>" + " " + and + "<b>" + " " + sparkToSecond + " " + "</b>" + " ";

                return Html.FromHtml(namesTextView, FromHtmlOptions.ModeLegacy);
            }
        }


        /// <summary>
        /// Replaces the list reference outright and redraws every row, without item-level change
        /// notifications.
        /// </summary>
        public void FilterList(List<AddNewSparkRequestModel> sparkDataList)
        {
            SparkDataList = sparkDataList;
            NotifyDataSetChanged();
        }


        public class OfflineSparkAdapterViewHolder : RecyclerView.ViewHolder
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
            public LinearLayout EditLinearLayout { get; set; }
            public LinearLayout DeleteLinearLayout { get; set; }

            public ImageView ImageViewSyncError { get; set; }


            /// <summary>
            /// Looks up each child view once and wires its click handlers here, so rebinding never
            /// adds duplicate handlers.
            /// </summary>
            public OfflineSparkAdapterViewHolder(View itemView) : base(itemView)
            {
                EmployeeImageView = itemView.FindViewById<RoundedImageView>(Resource.Id.imageViewEmployee);
                EmployeeNameTextView = itemView.FindViewById<TextView>(Resource.Id.textViewEmployeeName);
                CategoryTextView = itemView.FindViewById<TextView>(Resource.Id.textViewCategory);
                ClassificationTextView = itemView.FindViewById<TextView>(Resource.Id.textViewClassification);
                GivenByTextView = itemView.FindViewById<TextView>(Resource.Id.textViewGivenBy);
                DateTimeTextView = itemView.FindViewById<TextView>(Resource.Id.textViewDateTime);
                RemarksTextView = itemView.FindViewById<TextView>(Resource.Id.textViewRemarks);
                RemarksMoreTextView = itemView.FindViewById<TextView>(Resource.Id.textViewRemarksMore);
                ReadMoreTextView = itemView.FindViewById<TextView>(Resource.Id.ReadMoreTextView);
                ImageViewSyncError = itemView.FindViewById<ImageView>(Resource.Id.imageViewSyncError);
                // A new holder starts collapsed, which OnBindViewHolder reads when the remark is
                // long.
                ReadMoreTextView.Tag = ReadMore;
                ReadMoreTextView.Click += ActionReadMoreTextViewClick;
                EditLinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.linearLayoutEdit);
                DeleteLinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.linearLayoutDelete);
                EditLinearLayout.Click += ActionEditLinearLayoutClick;
                DeleteLinearLayout.Click += ActionDeleteLinearLayoutClick;
                itemView.FindViewById<LinearLayout>(Resource.Id.previewLinearLayout).Click += ActionPreviewLinearLayoutClick;
                ImageViewSyncError.Click += ImageViewSyncError_Click;
                GivenByTextView.Click += GivenByTextView_Click;
                DeleteLinearLayout.Visibility = ViewStates.Visible;
            }

            /// <summary>
            /// AbsoluteAdapterPosition is read at click time. It can be -1 (NO_POSITION) if the
            /// holder is no longer bound to a position.
            /// </summary>
            private void GivenByTextView_Click(object sender, System.EventArgs e)
            {
                OnSparkActionClick?.OnNameClick(AbsoluteAdapterPosition);
            }
            private void ImageViewSyncError_Click(object sender, System.EventArgs e)
            {
                OnSparkActionClick?.OnSyncErrorClick(AbsoluteAdapterPosition);
            }

            private void ActionReadMoreTextViewClick(object sender, EventArgs e)
            {
                // The toggle decides from the visible label, not the Tag. The Tag is updated
                // alongside it only so that later binds restore the same state.
                string readMoreString = this.ReadMoreTextView.Text;

                if (readMoreString.Equals("Read more"))
                {
                    RemarksTextView.Visibility = ViewStates.Gone;
                    RemarksMoreTextView.Visibility = ViewStates.Visible;
                    ReadMoreTextView.Text = "Read less";
                    ReadMoreTextView.Tag = OfflineSparkAdapter.ReadLess;
                }
                else
                {
                    RemarksTextView.Visibility = ViewStates.Visible;
                    RemarksMoreTextView.Visibility = ViewStates.Gone;
                    ReadMoreTextView.Text = "Read more";
                    ReadMoreTextView.Tag = ReadMore;
                }
            }

            private void ActionPreviewLinearLayoutClick(object sender, EventArgs e)
            {
                OnSparkActionClick?.OnPreviewClick(AbsoluteAdapterPosition);
            }

            private void ActionEditLinearLayoutClick(object sender, EventArgs e)
            {
                OnSparkActionClick?.OnEditClick(AbsoluteAdapterPosition);
            }

            private void ActionDeleteLinearLayoutClick(object sender, EventArgs e)
            {
                OnSparkActionClick?.OnDeleteClick(AbsoluteAdapterPosition);
            }
        }

        /// <summary>
        /// Implemented by the screen hosting the list. Every position it receives is the adapter
        /// position of the clicked row in SparkDataList.
        /// </summary>
        public interface IOnSparkActionClick
        {
            void OnPreviewClick(int position);
            void OnEditClick(int position);
            void OnDeleteClick(int position);

            void OnSyncErrorClick(int position);

            void OnNameClick(int position);
        }
    }

}
