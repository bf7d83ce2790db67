/*
 * Renders a thread of replies as a chat, putting the current employee's replies on one layout and
 * everyone else's on another, chosen by comparing each reply's author id with a stored
 * "employeeId" value. GetItemViewType picks type 1 or 2, OnCreateViewHolder inflates the matching
 * layout and holder, and OnBindViewHolder fills avatar, name, time, text and attachment row the
 * same way for both sides. Each holder wires its attachment row to a listener kept in a static
 * field and passes the row's adapter position, so the caller looks the reply up in
 * SparkReplyDatas.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using ImageViews.Rounded;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Square.Picasso;

namespace Trigger.Droid
{
    public class SparkReplyAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// View type codes: 1 selects the left layout and holder, 2 the right one;
        /// OnCreateViewHolder gives any value other than 1 the right layout.
        /// </summary>
        private static int TYPE_LEFT = 1;
        private static int TYPE_RIGHT = 2;
        readonly Context _context;
        /// <summary>
        /// Public and settable: counts, types and binding all read whatever list is assigned here,
        /// so swapping it needs the matching RecyclerView change notification.
        /// </summary>
        public List<SparkReplyData> SparkReplyDatas { get; set; }
        /// <summary>
        /// Static so the nested holders, which hold no adapter reference, can call it; each new
        /// adapter replaces it for all instances.
        /// </summary>
        public static IOnAttachmentClick OnAttachmentClick;
        public SparkReplyAdapter(Context context, List<SparkReplyData> sparkReplies, IOnAttachmentClick onAttachmentClick)
        {
            _context = context;
            SparkReplyDatas = sparkReplies; 
            OnAttachmentClick = onAttachmentClick;
        }

        /// <summary>
        /// A reply whose ReplyBy equals the stored employee id is type 2 and drawn with the
        /// right-hand layout, every other reply type 1. The preference is looked up again for each
        /// position.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            if (SparkReplyDatas[position].ReplyBy == SharedPreference.GetInt(_context, "employeeId"))
            {
                return TYPE_RIGHT;
            }
            else
            {
                return TYPE_LEFT;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            if (viewType == TYPE_LEFT)
            {
                var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.layout_spark_detail_item, parent, false);
                var viewHolderLeft = new AdapterSparkReplyLeftViewHolder(itemView);
                return viewHolderLeft;
            }

            var itemViewRight = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.layout_spark_detail_item_right, parent, false);
            var viewHolderRight = new AdapterSparkReplyRightViewHolder(itemViewRight);
            return viewHolderRight;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var sparkReplyData = SparkReplyDatas[position];
            
            // ItemViewType is the value GetItemViewType returned for this binding, so the cast
            // below matches the holder OnCreateViewHolder made for it. The two branches differ
            // only in holder type and layout.
            if (holder.ItemViewType == TYPE_LEFT)
            {
                var viewHolderLeft = holder as AdapterSparkReplyLeftViewHolder;

                // Takes the first character of each reply name; an empty or null name adds
                // nothing.
                viewHolderLeft.EmployeeNameTextView.Text = NameUtility.Initials(sparkReplyData.ReplyByFirstName, sparkReplyData.ReplyByLastName);
                if (string.IsNullOrEmpty(sparkReplyData.ReplyByImgPath))
                {
                    // Cancels any load still pending for this recycled image view, so a photo
                    // requested by an earlier binding cannot arrive after the initials are shown.
                    Picasso.With(_context).CancelRequest(viewHolderLeft.EmployeeImageView);
                    viewHolderLeft.EmployeeImageView.SetImageDrawable(null);
                    viewHolderLeft.EmployeeNameTextView.Visibility = ViewStates.Visible;
                }
                else
                {
                    viewHolderLeft.EmployeeNameTextView.Visibility = ViewStates.Gone;
                    // Loads the photo asynchronously at 300x300; with no path the initials show
                    // instead and the old photo is cleared.
                    Picasso.With(_context).Load(sparkReplyData.ReplyByImgPath).Resize(300, 300).CenterCrop().Into(viewHolderLeft.EmployeeImageView);
                }
                // Plain concatenation keeps the space even when a name is null, e.g. a null last
                // name gives "Jane ".
                viewHolderLeft.NameTextView.Text = sparkReplyData.ReplyByFirstName + " " + sparkReplyData.ReplyByLastName;

                // Passes the stored date with an ISO-style input pattern and a month/day/year,
                // 12-hour AM/PM output pattern, both under the invariant culture.
                string timeString = DateTimeFormat.ConvertDateTimeFormat(sparkReplyData.ReplyDate,
                                     "yyyy-MM-dd'T'HH:mm:ss", "MM/dd/yyyy, hh:mm tt", CultureInfo.InvariantCulture);

                viewHolderLeft.DateTextView.Text = timeString; 
                // Reply text is optional; an empty or null reply hides the text view rather than
                // leaving a blank line, and the other branch sets Visible again since holders are
                // recycled.
                if (!string.IsNullOrEmpty(sparkReplyData.Reply))
                {
                    viewHolderLeft.RemarksTextView.Visibility = ViewStates.Visible;
                    viewHolderLeft.RemarksTextView.Text = sparkReplyData.Reply;
                }
                else
                {
                    viewHolderLeft.RemarksTextView.Visibility = ViewStates.Gone;
                }

                // The attachment row shows when either field has a value, and a cloud path wins
                // over a document name when both are set.
                if (string.IsNullOrEmpty(sparkReplyData.DocumentName) && string.IsNullOrEmpty(sparkReplyData.CloudFilePath))
                {
                    viewHolderLeft.FileLinearLayout.Visibility = ViewStates.Gone;
                }
                else
                {
                    viewHolderLeft.FileLinearLayout.Visibility = ViewStates.Visible;
                    string replyFile;
                    if (!string.IsNullOrEmpty(sparkReplyData.CloudFilePath))
                    {
                        replyFile = sparkReplyData.CloudFilePath;
                    }
                    else
                    {
                        // Keeps what follows the first '$': "abc$report.pdf" gives "report.pdf".
                        // With no '$', IndexOf returns -1, so Substring(0) keeps the whole name.
                        // Only reached with a non-empty DocumentName, since CloudFilePath is empty
                        // here.
                        replyFile = sparkReplyData.DocumentName.Substring(sparkReplyData.DocumentName.IndexOf('$') + 1);
                    }
                    viewHolderLeft.FileTextView.Text = replyFile;
                }
            }
            else
            {
                // Same steps as the left branch on the right-hand holder; an edit to one branch
                // needs the same edit in the other.
                var viewHolderRight = holder as AdapterSparkReplyRightViewHolder;
                viewHolderRight.EmployeeNameTextView.Text = NameUtility.Initials(sparkReplyData.ReplyByFirstName, sparkReplyData.ReplyByLastName);
                if (string.IsNullOrEmpty(sparkReplyData.ReplyByImgPath))
                {
                    Picasso.With(_context).CancelRequest(viewHolderRight.EmployeeImageView);
                    viewHolderRight.EmployeeImageView.SetImageDrawable(null);
                    viewHolderRight.EmployeeNameTextView.Visibility = ViewStates.Visible;
                }
                else
                {
                    viewHolderRight.EmployeeNameTextView.Visibility = ViewStates.Gone;
                    Picasso.With(_context).Load(sparkReplyData.ReplyByImgPath).Resize(300, 300).CenterCrop().Into(viewHolderRight.EmployeeImageView);
                }
                viewHolderRight.NameTextView.Text = sparkReplyData.ReplyByFirstName + " " + sparkReplyData.ReplyByLastName;

                string time = DateTimeFormat.ConvertDateTimeFormat(sparkReplyData.ReplyDate,
                                     "yyyy-MM-dd'T'HH:mm:ss", "MM/dd/yyyy, hh:mm tt", CultureInfo.InvariantCulture);

                viewHolderRight.DateTextView.Text = time;
                if (!string.IsNullOrEmpty(sparkReplyData.Reply))
                {
                    viewHolderRight.RemarksTextView.Visibility = ViewStates.Visible;
                    viewHolderRight.RemarksTextView.Text = sparkReplyData.Reply;
                }
                else
                {
                    viewHolderRight.RemarksTextView.Visibility = ViewStates.Gone;
                }

                if (string.IsNullOrEmpty(sparkReplyData.DocumentName) && string.IsNullOrEmpty(sparkReplyData.CloudFilePath))
                {
                    viewHolderRight.FileLinearLayout.Visibility = ViewStates.Gone;
                }
                else
                {
                    viewHolderRight.FileLinearLayout.Visibility = ViewStates.Visible;
                    string replyFile;
                    if (!string.IsNullOrEmpty(sparkReplyData.CloudFilePath))
                    {
                        replyFile = sparkReplyData.CloudFilePath;
                    }
                    else
                    {
                        replyFile = sparkReplyData.DocumentName.Substring(sparkReplyData.DocumentName.IndexOf('$') + 1);
                    }
                    viewHolderRight.FileTextView.Text = replyFile;
                }
            }
        }

        public override int ItemCount
        {
            get { return SparkReplyDatas.Count; }
        }

        /// <summary>
        /// Ids equal positions, so an item's id changes whenever items are inserted or removed
        /// before it.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }
        /// <summary>
        /// Caches the left layout's views once per inflated row; the right holder looks up the same
        /// ids in its own layout.
        /// </summary>
        public class AdapterSparkReplyLeftViewHolder : RecyclerView.ViewHolder
        {
            public RoundedImageView EmployeeImageView { get; set; }
            public TextView EmployeeNameTextView { get; set; }
            public TextView NameTextView { get; set; }
            public TextView DateTextView { get; set; }
            public TextView RemarksTextView { get; set; }
            public LinearLayout FileLinearLayout { get; set; }
            public TextView FileTextView { get; set; }

            public AdapterSparkReplyLeftViewHolder(View itemView) : base(itemView)
            {
                EmployeeImageView = itemView.FindViewById<RoundedImageView>(Resource.Id.civProfilePic);
                EmployeeNameTextView = itemView.FindViewById<TextView>(Resource.Id.tvEmployeeName);
                NameTextView = itemView.FindViewById<TextView>(Resource.Id.tvName);
                DateTextView = itemView.FindViewById<TextView>(Resource.Id.tvDateTime);
                RemarksTextView = itemView.FindViewById<TextView>(Resource.Id.tvRemarks);
                FileLinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.llFile);
                // The handler is attached once here, not on each bind, so a recycled row never
                // gets a second subscription; the position is read at tap time instead.
                FileLinearLayout.Click += FileLinearLayout_Click;
                FileTextView = itemView.FindViewById<TextView>(Resource.Id.tvFile);
            }

            private void FileLinearLayout_Click(object sender, EventArgs e)
            {
                if(OnAttachmentClick != null)
                {
                    // The position follows the row's current place when tapped; it can be -1 when
                    // the holder has no current position.
                    OnAttachmentClick.OnAttachmentClick(AbsoluteAdapterPosition);
                }
            }
        }

        public class AdapterSparkReplyRightViewHolder : RecyclerView.ViewHolder
        {
            public RoundedImageView EmployeeImageView { get; set; }
            public TextView EmployeeNameTextView { get; set; }
            public TextView NameTextView { get; set; }
            public TextView DateTextView { get; set; }
            public TextView RemarksTextView { get; set; }
            public LinearLayout FileLinearLayout { get; set; }
            public TextView FileTextView { get; set; }

            public AdapterSparkReplyRightViewHolder(View itemView) : base(itemView)
            {
                EmployeeImageView = itemView.FindViewById<RoundedImageView>(Resource.Id.civProfilePic);
                EmployeeNameTextView = itemView.FindViewById<TextView>(Resource.Id.tvEmployeeName);
                NameTextView = itemView.FindViewById<TextView>(Resource.Id.tvName);
                DateTextView = itemView.FindViewById<TextView>(Resource.Id.tvDateTime);
                RemarksTextView = itemView.FindViewById<TextView>(Resource.Id.tvRemarks);
                FileLinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.llFile);
                FileLinearLayout.Click += FileLinearLayout_Click;
                FileTextView = itemView.FindViewById<TextView>(Resource.Id.tvFile);
            }

            private void FileLinearLayout_Click(object sender, EventArgs e)
            {
                if (OnAttachmentClick != null)
                {
                    OnAttachmentClick.OnAttachmentClick(AbsoluteAdapterPosition);
                }
            }
        }

        public interface IOnAttachmentClick
        {
            void OnAttachmentClick(int position);
        }
    }


}
