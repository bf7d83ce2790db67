/*
 * Binds a list of SparkDetail records to RecyclerView rows showing sender, category,
 * classification, date and remarks, with a checkbox and an image that appears when IsSparkSent is
 * 1. A row tap does not toggle the checkbox itself. It reports the position and the opposite of
 * the current checked state to a static listener, and the tick only moves when the item's
 * IsSelected changes and the row is rebound. Remarks over 150 characters get a Read more / Read
 * less toggle that swaps two TextViews. The toggle state is held in the toggle view's Tag, which
 * OnBindViewHolder reads back on a reused holder.
 */
using Android.Content;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using System;
using System.Collections.Generic;

namespace Trigger.Droid
{
    public class AdapterAnnualReportSpark : AndroidX.RecyclerView.Widget.RecyclerView.Adapter
    {
        #region Properties
        /// <summary>
        /// Static, so it is shared by every instance and every view holder; constructing another
        /// adapter replaces the listener that existing rows call.
        /// </summary>
        public static IAdapterCheckBoxClickListener AdapterCheckBoxClickListener { get; set; }
        public List<SparkDetail> SparkDataList { get; set; }
        /// <summary>
        /// Values stored in ReadMoreTextView.Tag: ReadMore means the short remarks view is shown,
        /// and ReadLess means the full one is.
        /// </summary>
        public const int ReadMore = 0;
        public const int ReadLess = 1;
        #endregion
        public AdapterAnnualReportSpark(List<SparkDetail> sparkDataList, IAdapterCheckBoxClickListener adapterCheckBoxClickListener)
        {
            SparkDataList = sparkDataList;
            AdapterCheckBoxClickListener = adapterCheckBoxClickListener;
        }
        public class AnualReportSparkAdapterViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
        {
            public CheckBox SparkCheckBox { get; set; }
            public TextView SparkByTextView { get; set; }
            public TextView CategoryTextView { get; set; }
            public TextView ClassificationTextView { get; set; }
            public TextView DateTimeTextView { get; set; }
            public TextView RemarksTextView { get; set; }
            public TextView RemarksMoreTextView { get; set; }
            public TextView ReadMoreTextView { get; set; }
            public ImageView DenoteImageview { get; set; }

            public AnualReportSparkAdapterViewHolder(View itemView) : base(itemView)
            {
                SparkCheckBox = itemView.FindViewById<CheckBox>(Resource.Id.spark_checkBox);
                SparkByTextView = itemView.FindViewById<TextView>(Resource.Id.sparkBy_textView);
                CategoryTextView = itemView.FindViewById<TextView>(Resource.Id.category_textView);
                ClassificationTextView = itemView.FindViewById<TextView>(Resource.Id.classification_textView);
                DateTimeTextView = itemView.FindViewById<TextView>(Resource.Id.dateTime_textView);
                RemarksTextView = itemView.FindViewById<TextView>(Resource.Id.remarks_textView);
                RemarksMoreTextView = itemView.FindViewById<TextView>(Resource.Id.remarks_moreTextView);
                ReadMoreTextView = itemView.FindViewById<TextView>(Resource.Id.readMore_textView);
                DenoteImageview = itemView.FindViewById<ImageView>(Resource.Id.denote_Imageview);
                // New holders start collapsed; the Tag holds a boxed int that OnBindViewHolder
                // casts back with (int).
                ReadMoreTextView.Tag = ReadMore;
                ReadMoreTextView.Click += ActionReadMoreTextViewClick;  
                itemView.SetOnClickListener(this);
            }

            /// <summary>
            /// Sends the inverse of the current state without changing the checkbox, so a checked
            /// row reports false; the listener has to update the item and notify for the tick to
            /// change.
            /// </summary>
            public void OnClick(View v)
            {
                if (SparkCheckBox.Checked)
                {
                    AdapterCheckBoxClickListener.OnSparkCheckBoxClick(AbsoluteAdapterPosition, false);
                }
                else
                {
                    AdapterCheckBoxClickListener.OnSparkCheckBoxClick(AbsoluteAdapterPosition, true);
                }
            }

            private void ActionReadMoreTextViewClick(object sender, EventArgs e)
            {
                // Chooses by the displayed label rather than the Tag; both are set together here
                // and in OnBindViewHolder, so they agree.
                var currentAction = ReadMoreTextView.Text;
                if (currentAction.Equals("Read more"))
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
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var id = Resource.Layout.layout_anual_report_spark_item;
            var itemView = LayoutInflater.From(parent.Context).Inflate(id, parent, false);
            AnualReportSparkAdapterViewHolder viewHolder = new AnualReportSparkAdapterViewHolder(itemView);
            return viewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = SparkDataList[position];
            var viewHolder = holder as AnualReportSparkAdapterViewHolder;
            viewHolder.SparkByTextView.Text = item.SparkBy;
            viewHolder.CategoryTextView.Text = item.Category;
            viewHolder.ClassificationTextView.Text = item.Classification;
            viewHolder.DateTimeTextView.Text = item.SparkDate;

            viewHolder.RemarksTextView.Text = item.SparkRemarks;
            // Reset because a reused holder may have hidden this view while it was expanded.
            viewHolder.RemarksTextView.Visibility = ViewStates.Visible;
            viewHolder.SparkCheckBox.Checked = item.IsSelected;
            // Only the value 1 shows the image; any other value hides it.
            if (item.IsSparkSent == 1)
            {
                viewHolder.DenoteImageview.Visibility = ViewStates.Visible;
            }
            else
            {
                viewHolder.DenoteImageview.Visibility = ViewStates.Gone;
            }

            // A 151-character remark shows the toggle; one of exactly 150 characters does not.
            if (item.SparkRemarks.Length > 150)
            {
                viewHolder.ReadMoreTextView.Visibility = ViewStates.Visible;
                // Both views receive the same full text; the toggle only switches which one is
                // visible.
                viewHolder.RemarksMoreTextView.Text = item.SparkRemarks;
                // The Tag carries over from whatever this holder last showed, so the expanded
                // state belongs to the holder rather than to the item.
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
                // The Tag is left as it is here, so a holder that was expanded keeps ReadLess
                // until it next shows a long remark.
                viewHolder.ReadMoreTextView.Visibility = ViewStates.Gone;
                viewHolder.RemarksMoreTextView.Visibility = ViewStates.Gone;
            }
        }

        public override int ItemCount
        {
            get => SparkDataList.Count;
        }

        /// <summary>
        /// The id is the position itself, so it identifies a slot rather than a record.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// Each position is its own view type, so RecyclerView only reuses a holder for the same
        /// position; OnCreateViewHolder ignores the value and inflates the same layout for all of
        /// them.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return position;
        }

        /// <summary>
        /// Prefixes the remark with a blue "Spark - " label and parses the result as HTML. It uses
        /// the ModeLegacy overload on API 24 and later and the single-argument overload below that.
        /// </summary>
        private ISpanned Remarks(string remark)
        {
            ISpanned spannableString;
            if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.N)
            {
                spannableString = Android.Text.Html.FromHtml("<font color=\"#3C9AEF\">Spark - </font>" + remark, FromHtmlOptions.ModeLegacy);
            }
            else
            {
                spannableString = Android.Text.Html.FromHtml("<font color=\"#3C9AEF\">Spark - </font>" + remark);
            }
            return spannableString;
        }
       
        /// <summary>
        /// Implemented by the host; position is the adapter position and isChecked is the requested
        /// new state.
        /// </summary>
        public interface IAdapterCheckBoxClickListener
        {
            void OnSparkCheckBoxClick(int position, bool isChecked);
        }
    }
}
