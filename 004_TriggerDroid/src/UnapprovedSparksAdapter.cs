/*
 * Lists sparks awaiting approval, showing who each is for, who gave it and the remarks, with a
 * read more toggle for long text. The expanded or collapsed state is kept on the holder's
 * ReadMoreTextView tag and restored on each bind. Approve and reject taps go from the holder to
 * the static listener with the row's adapter position, and the listener decides what happens next.
 */
using System.Collections.Generic;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace Trigger.Droid
{
    public class UnapprovedSparksAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Static, so all instances and holders share one listener, and each constructor replaces
        /// it.
        /// </summary>
        public static IOnUnapprovedSparksActionClick OnUnapprovedSparksActionClick;
        public List<UnapprovedSparkData> UnapprovedSparkDataList { get; set; }
        public const int ReadMore = 0;
        public const int ReadLess = 1;

        public UnapprovedSparksAdapter(List<UnapprovedSparkData> unapprovedSparkDataList, IOnUnapprovedSparksActionClick onUnapprovedSparksActionClick)
        {
            UnapprovedSparkDataList = unapprovedSparkDataList;
            OnUnapprovedSparksActionClick = onUnapprovedSparksActionClick;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            int layoutId = Resource.Layout.layout_unapproved_sparks_adapter;
            var view = LayoutInflater.From(parent.Context).Inflate(layoutId, parent, false);
            var viewHolder = new UnapprovedSparksAdapterViewHolder(view);
            return viewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var adapterData = UnapprovedSparkDataList[position];
            var viewHolder = holder as UnapprovedSparksAdapterViewHolder;
            viewHolder.SparkForTextView.Text = adapterData.FirstName + " " + adapterData.LastName;
            viewHolder.GivenByTextView.Text = adapterData.SparkByFirstName + " " + adapterData.SparkByLastName;

            viewHolder.RemarksTextView.Text = adapterData.Remarks;
            // Reset before the length check so a holder last shown expanded, or bound to a long
            // remark, starts visible again.
            viewHolder.RemarksTextView.Visibility = ViewStates.Visible;

            // No prefix is counted here, so the toggle appears for remarks longer than 150
            // characters: a 151-character remark shows it and a 150-character one does not.
            if (adapterData.Remarks.Length > 150)
            {
                viewHolder.ReadMoreTextView.Visibility = ViewStates.Visible;
                viewHolder.RemarksMoreTextView.Text = adapterData.Remarks;
                // The tag belongs to the holder, so the expanded state carries over to whatever
                // item this holder is bound to next.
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
        }

        public override int ItemCount
        {
            get { return UnapprovedSparkDataList.Count; }
        }

        public override long GetItemId(int position)
        {
            // Ids are positions, and each position reports its own view type number, which
            // OnCreateViewHolder ignores.
            return position;
        }

        public override int GetItemViewType(int position)
        {
            return position;
        }

        public class UnapprovedSparksAdapterViewHolder : RecyclerView.ViewHolder
        {
            public TextView SparkForTextView { get; set; }
            public TextView GivenByTextView { get; set; }
            public TextView RemarksTextView { get; set; }
            public TextView RemarksMoreTextView { get; set; }
            public TextView ReadMoreTextView { get; set; }
            public LinearLayout ApproveLinearLayout { get; set; }
            public LinearLayout RejectLinearLayout { get; set; }

            public UnapprovedSparksAdapterViewHolder(View itemView) : base(itemView)
            {
                SparkForTextView = itemView.FindViewById<TextView>(Resource.Id.textView_unapprovedSparks_prankFor);
                GivenByTextView = itemView.FindViewById<TextView>(Resource.Id.textView_spark_givenBy);
                RemarksTextView = itemView.FindViewById<TextView>(Resource.Id.textView_spark_remarks);
                RemarksMoreTextView = itemView.FindViewById<TextView>(Resource.Id.textView_spark_remarks_more);
                ReadMoreTextView = itemView.FindViewById<TextView>(Resource.Id.textView_spark_readMore);

                // The tag starts at ReadMore so a new holder binds collapsed; OnBindViewHolder
                // casts it back to int.
                ReadMoreTextView.Tag = ReadMore;
                ReadMoreTextView.Click += ActionReadMoreTextViewClick;

                ApproveLinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.linearLayout_spark_approve);
                RejectLinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.linearLayout_spark_reject);

                ApproveLinearLayout.Click += ActionApproveLinearLayoutClick;
                RejectLinearLayout.Click += ActionRejectLinearLayoutClick;
            }

            /// <summary>
            /// Toggles by the button's current text and writes the matching tag, so a later bind of
            /// this holder restores the same state.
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

            /// <summary>
            /// Without a listener the tap is ignored; otherwise the listener receives
            /// AbsoluteAdapterPosition, which is -1 when the holder no longer maps to an item.
            /// </summary>
            private void ActionApproveLinearLayoutClick(object sender, System.EventArgs e)
            {
                if (OnUnapprovedSparksActionClick != null)
                {
                    OnUnapprovedSparksActionClick.OnApproveClick(AbsoluteAdapterPosition);
                }
            }

            private void ActionRejectLinearLayoutClick(object sender, System.EventArgs e)
            {
                if (OnUnapprovedSparksActionClick != null)
                {
                    OnUnapprovedSparksActionClick.OnRejectClick(AbsoluteAdapterPosition);
                }
            }
        }

        /// <summary>
        /// Both callbacks receive the tapped row's adapter position, and the receiver maps it to an
        /// item in UnapprovedSparkDataList.
        /// </summary>
        public interface IOnUnapprovedSparksActionClick
        {
            void OnApproveClick(int position);
            void OnRejectClick(int position);
        }
    }
}
