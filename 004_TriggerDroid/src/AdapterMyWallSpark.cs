/*
 * Binds wall posts (recognitions) to rows of a RecyclerView, one row per MyWallGroupData, reading
 * what to show from the first entry of its MyWallDatas. OnBindViewHolder picks a layout by
 * recipient count: one avatar for a single recipient, two overlapping avatars for two or more, and
 * a "+N" badge above two. It then fills the sentence, date, remarks, own-react button, comment
 * count and react summary. The like, react and total counts are loaded from App.Database in async
 * helpers. Taps in each row are forwarded with the row position to a listener held in a static
 * property.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Java.Lang;
using Square.Picasso;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using ISpanned = Android.Text.ISpanned;

namespace Trigger.Droid
{
    /// <summary>
    /// Each row uses the same layout, MyWallWithSuperImageTemplate; no view type is set per item.
    /// </summary>
    public class AdapterMyWallSpark : RecyclerView.Adapter
    {
        /// <summary>
        /// The list backs both ItemCount and binding. Each group's MyWallDatas must hold at least
        /// one entry, and at least two when its Count is 2 or more.
        /// </summary>
        public List<MyWallGroupData> MyWallGroupDataList { get; set; }

        /// <summary>
        /// Static, so all instances and every view holder share one listener, and constructing a
        /// new adapter replaces it. View holders call it with ?. so a null listener only drops
        /// taps.
        /// </summary>
        public static IWallActionClickListener WallActioClickListener { get; set; }
        private readonly Context _context;

        public AdapterMyWallSpark(List<MyWallGroupData> myWallGroupDataList, IWallActionClickListener adapterItemClicklListner, Context context)
        {
            MyWallGroupDataList = myWallGroupDataList;
            WallActioClickListener = adapterItemClicklListner;
            _context = context;
        }

        /// <summary>
        /// Inflates without attaching to the parent (false), as RecyclerView adds the view itself.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            int layoutId = Resource.Layout.MyWallWithSuperImageTemplate;
            View itemView = LayoutInflater.From(parent.Context).
                        Inflate(layoutId, parent, false);
            AdapteMyWallViewHolder vh = new AdapteMyWallViewHolder(itemView);
            return vh;
        }

        /// <summary>
        /// Row state is reset before the branches because holders are recycled: the second avatar
        /// and the "+N" badge start hidden and only the multi-recipient branches show them again.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            MyWallGroupData myWallGroupData = MyWallGroupDataList[position];
            var myWallData = myWallGroupData.MyWallDatas;
            var viewHolder = holder as AdapteMyWallViewHolder;
            viewHolder.SecondEmployeeFrameLayout.Visibility = ViewStates.Gone;
            viewHolder.ImageCountTextView.Visibility = ViewStates.Gone;
            // The giver's full name, coloured in every branch of the sentence below.
            var sparkBy = myWallData[0].SparkByFirstName + " " + myWallData[0].SparkByLastName;

            ISpanned foramtedString = null;
            // Count on the first entry is the number of recipients. When it is below 1, no branch
            // runs and foramtedString stays null.
            if (myWallData[0].Count == 1)
            {
                // With no image path, the initials text stands in for the photo; otherwise the
                // photo is loaded with Picasso, scaled to 300x300 and centre-cropped.
                if (string.IsNullOrEmpty(myWallData[0].SparkByImgPath))
                {
                    viewHolder.EmployeeNameTextView.Visibility = ViewStates.Visible;
                    viewHolder.EmployeeImageView.Visibility = ViewStates.Gone;
                }
                else
                {
                    viewHolder.EmployeeNameTextView.Visibility = ViewStates.Gone;
                    viewHolder.EmployeeImageView.Visibility = ViewStates.Visible;
                    Picasso.With(_context).Load(myWallData[0].SparkByImgPath).Resize(300, 300).CenterCrop().Into(viewHolder.EmployeeImageView);
                }
                // An empty first or last name adds no initial.
                viewHolder.EmployeeNameTextView.Text = NameUtility.Initials(myWallData[0].FirstName, myWallData[0].LastName);
                // Builds, for example, "A B received recognition from C D" with both names
                // coloured.
                foramtedString = Names((myWallData[0].FirstName + " " + myWallData[0].LastName), " received recognition from ", sparkBy);
            }
            else if (myWallData[0].Count == 2)
            {
                // Two recipients: both avatars shown, sentence "first and second received
                // recognition from giver".
                SetImage(viewHolder, myWallData);
                var sparkTo = myWallData[0].FirstName + " " + myWallData[0].LastName;
                var secondSparkTo = myWallData[1].FirstName + " " + myWallData[1].LastName;
                foramtedString = Names(sparkTo, " and ", secondSparkTo, " received recognition from ", sparkBy);
            }
            else if (myWallData[0].Count > 2)
            {
                // More than two recipients: only the first two are named, and the rest are summed
                // up.
                SetImage(viewHolder, myWallData);
                var sparkTo = myWallData[0].FirstName + " " + myWallData[0].LastName;
                var secondSparkTo = myWallData[1].FirstName + " " + myWallData[1].LastName;
                // Count 5 gives remaining 3, a "+3" badge and "first, second and 3 others"; Count
                // 3 gives remaining 1, "+1" and "1 other".
                var remaining = myWallData[0].Count - 2;
                var remainingCount = remaining == 1 ? "1 other" : remaining + " others";

                viewHolder.ImageCountTextView.Visibility = ViewStates.Visible;
                viewHolder.ImageCountTextView.Text = "+" + remaining;
                foramtedString = Names(sparkTo + ", " + secondSparkTo, " and ", remainingCount, " received recognition from ", sparkBy);
            }

            // Spannable buffer keeps the font colour spans from Names on the text.
            viewHolder.GivenByTextView.SetText(foramtedString,
                        TextView.BufferType.Spannable);

            // SparkDate is parsed with the "yyyy-MM-dd'T'HH:mm:ss" pattern as UTC and shown as
            // "MM/dd/yyyy, hh:mm tt" in the invariant culture.
            viewHolder.DateTimeTextView.Text = DateTimeFormat.ConvertDateTimeFormatFromUtc(myWallData[0].SparkDate, "yyyy-MM-dd'T'HH:mm:ss", "MM/dd/yyyy, hh:mm tt", CultureInfo.InvariantCulture);
            viewHolder.RemarksTextView.Text = myWallData[0].Remarks;

            // SetLikeData and SetTotalLikeData are async void, so they return at their first await
            // and finish filling the row later; OnBindViewHolder does not wait for them.
            SetLikeData(viewHolder, myWallData[0]);
            SetTotalCommentData(viewHolder, myWallData[0]);
            SetTotalLikeData(viewHolder, myWallData[0]);
        }

        /// <summary>
        /// Looks up every child view once per inflated row and wires the click handlers once, so
        /// rebinding a recycled holder adds no duplicate handlers.
        /// </summary>
        public class AdapteMyWallViewHolder : RecyclerView.ViewHolder
        {
            public ImageViews.Rounded.RoundedImageView EmployeeImageView { get; set; }
            public TextView EmployeeNameTextView { get; set; }
            public TextView GivenByTextView { get; set; }
            public TextView DateTimeTextView { get; set; }
            public TextView RemarksTextView { get; set; }
            public TextView TotalLikeTextView { get; set; }
            public TextView TotalCommentTextView { get; set; }
            public TextView MyReactTextView { get; set; }
            public ImageView MyReactImageView { get; set; }
            public LinearLayout TotalLikeLinearLayout { get; set; }
            public LinearLayout LikeLinearLayout { get; set; }
            public LinearLayout TotalCommentLinearLayout { get; set; }
            public View BorderView { get; set; }
            public FrameLayout SecondEmployeeFrameLayout { get; set; }
            public ImageView SecondEmployeeImageView { get; set; }
            public TextView SecondEmployeeNameTextView { get; set; }
            public TextView ImageCountTextView { get; set; }
            public RelativeLayout TitleRelativeLayout { get; set; }
            /// <summary>
            /// Three slots for the react summary icons; SetTotalLikeData fills at most three and
            /// HineAllReactImageView hides all three.
            /// </summary>
            public ImageView[] ReactImageView = new ImageView[3];

            public AdapteMyWallViewHolder(View itemView) : base(itemView)
            {
                EmployeeImageView = itemView.FindViewById<ImageViews.Rounded.RoundedImageView>(Resource.Id.SparkByProfilerRoundedImageView);
                EmployeeNameTextView = itemView.FindViewById<TextView>(Resource.Id.TenantSuperVisorProfileTextView);
                GivenByTextView = itemView.FindViewById<TextView>(Resource.Id.sparkByTextView);
                DateTimeTextView = itemView.FindViewById<TextView>(Resource.Id.dateTimeTextView);
                RemarksTextView = itemView.FindViewById<TextView>(Resource.Id.remarksTextView);
                TotalLikeTextView = itemView.FindViewById<TextView>(Resource.Id.MyWallTotalReactTextView);
                TotalCommentTextView = itemView.FindViewById<TextView>(Resource.Id.MyWallTotalCommentTextView);
                MyReactTextView = itemView.FindViewById<TextView>(Resource.Id.MyWallLikeTextView);
                MyReactImageView = itemView.FindViewById<ImageView>(Resource.Id.MyWallLikeImageView);
                ReactImageView[0] = itemView.FindViewById<ImageView>(Resource.Id.react_iv0);
                ReactImageView[1] = itemView.FindViewById<ImageView>(Resource.Id.react_iv1);
                ReactImageView[2] = itemView.FindViewById<ImageView>(Resource.Id.react_iv2);
                LikeLinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.MyWallLike);
                TotalCommentLinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.MyWallTotalComments);
                TotalLikeLinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.MyWallTotalReact);
                BorderView = itemView.FindViewById<View>(Resource.Id.lineView5);

                //Super imposed images
                SecondEmployeeFrameLayout = itemView.FindViewById<FrameLayout>(Resource.Id.SecondEmployeeFrameLayout);
                SecondEmployeeImageView = itemView.FindViewById<ImageView>(Resource.Id.SecondEmployeeImageView);
                SecondEmployeeNameTextView = itemView.FindViewById<TextView>(Resource.Id.SecondEmployeeTextView);
                ImageCountTextView = itemView.FindViewById<TextView>(Resource.Id.ImageCountTextView);
                TitleRelativeLayout = itemView.FindViewById<RelativeLayout>(Resource.Id.TitleRelativeLayout);

                // A tap on the like area and a long press on it are separate actions: a tap sends
                // OnLikeClick and a long press sends OnOpenReactPopupClick with the layout.
                LikeLinearLayout.Click += LikeLinearLayout_Click;
                LikeLinearLayout.LongClick += LikeLinearLayout_LongClick;
                TotalCommentLinearLayout.Click += TotalCommentLinearLayout_Click;
                TotalLikeLinearLayout.Click += TotalLikeLinearLayout_Click;
                TitleRelativeLayout.Click += TitleRelativeLayout_Click;
            }

            /// <summary>
            /// AbsoluteAdapterPosition is read at the moment of the tap, so the listener gets the
            /// row's current position rather than the one at bind time.
            /// </summary>
            private void LikeLinearLayout_LongClick(object sender, View.LongClickEventArgs e)
            {
                WallActioClickListener?.OnOpenReactPopupClick(AbsoluteAdapterPosition, LikeLinearLayout);
            }

            private void TotalLikeLinearLayout_Click(object sender, EventArgs e)
            {
                WallActioClickListener?.OnAllReactClick(AbsoluteAdapterPosition);
            }

            private void TotalCommentLinearLayout_Click(object sender, EventArgs e)
            {
                WallActioClickListener?.OnAllCommentClick(AbsoluteAdapterPosition);
            }

            private void LikeLinearLayout_Click(object sender, EventArgs e)
            {
                WallActioClickListener?.OnLikeClick(AbsoluteAdapterPosition);
            }

            private void TitleRelativeLayout_Click(object sender, EventArgs e)
            {
                WallActioClickListener?.OnTitleClick(AbsoluteAdapterPosition);
            }
        }

        /// <summary>
        /// Fills both overlapping avatars from the first two entries and shows the second frame. It
        /// shows initials when an image path is empty and loads a 300x300 centre-cropped photo
        /// otherwise.
        /// </summary>
        private void SetImage(AdapteMyWallViewHolder viewHolder, List<MyWallData> myWallData)
        {
            viewHolder.SecondEmployeeFrameLayout.Visibility = ViewStates.Visible;
            if (string.IsNullOrEmpty(myWallData[0].SparkByImgPath))
            {
                viewHolder.EmployeeNameTextView.Visibility = ViewStates.Visible;
                viewHolder.EmployeeImageView.Visibility = ViewStates.Gone;
            }
            else
            {
                viewHolder.EmployeeNameTextView.Visibility = ViewStates.Gone;
                viewHolder.EmployeeImageView.Visibility = ViewStates.Visible;
                Picasso.With(_context).Load(myWallData[0].SparkByImgPath).Resize(300, 300).CenterCrop().Into(viewHolder.EmployeeImageView);
            }

            // The second avatar follows the same rule using the second entry, so myWallData must
            // hold at least two items here.
            if (string.IsNullOrEmpty(myWallData[1].SparkByImgPath))
            {
                viewHolder.SecondEmployeeNameTextView.Visibility = ViewStates.Visible;
                viewHolder.SecondEmployeeImageView.Visibility = ViewStates.Gone;
            }
            else
            {
                viewHolder.SecondEmployeeNameTextView.Visibility = ViewStates.Gone;
                viewHolder.SecondEmployeeImageView.Visibility = ViewStates.Visible;
                Picasso.With(_context).Load(myWallData[1].SparkByImgPath).Resize(300, 300).CenterCrop().Into(viewHolder.SecondEmployeeImageView);
            }
            viewHolder.EmployeeNameTextView.Text = NameUtility.Initials(myWallData[0].FirstName, myWallData[0].LastName);
            viewHolder.SecondEmployeeNameTextView.Text = NameUtility.Initials(myWallData[1].FirstName, myWallData[1].LastName);
        }

        /// <summary>
        /// Wraps the recipient and the giver in #3C9AEF font tags around a plain connector and
        /// parses the result as HTML. Android N and later use FromHtml with ModeLegacy; older
        /// versions use the single-argument overload.
        /// </summary>
        private ISpanned Names(string sparkTo, string connector, string sparkBy)
        {
            ISpanned spanned;
            if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
            {
                spanned = Android.Text.Html.FromHtml(
                    "<font color=\"#3C9AEF\">" + sparkTo + "</font>" +
                    connector +
                    "<font color=\"#3C9AEF\"> " + sparkBy + " </font> "
                    , FromHtmlOptions.ModeLegacy);
            }
            else
            {
                spanned = Android.Text.Html.FromHtml(
                    "<font color=\"#3C9AEF\"> " + sparkTo + " </font> "
                    + connector +
                    " <font color=\"#3C9AEF\"> " + sparkBy + " </font>");
            }
            return spanned;
        }

        /// <summary>
        /// Five-part version for two recipient names: colours the first name, the second part (or
        /// the "others" count) and the giver, with the two connectors left plain. Both branches
        /// build the same markup and differ only in the FromHtml overload.
        /// </summary>
        private ISpanned Names(string sparkToFirst,string and,string sparkToSecond, string connector, string sparkBy)
        {
            ISpanned spanned;
            if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
            {
                spanned = Android.Text.Html.FromHtml(
                    "<font color=\"#3C9AEF\">" + sparkToFirst + "</font>" +
                    and 
                    + "<font color=\"#3C9AEF\">" + sparkToSecond  + "</font>" +
                    connector +
                    "<font color=\"#3C9AEF\"> " + sparkBy + " </font>"
                    , FromHtmlOptions.ModeLegacy);
            }
            else
            {
                spanned = Android.Text.Html.FromHtml(
                    "<font color=\"#3C9AEF\">" + sparkToFirst + "</font>" +
                    and
                    + "<font color=\"#3C9AEF\">" + sparkToSecond + "</font>" +
                    connector +
                    "<font color=\"#3C9AEF\"> " + sparkBy + " </font>");
            }
            return spanned;
        }

        public override int ItemCount
        {
            get
            {
                // Throws if MyWallGroupDataList is null, so the list must be set before the
                // RecyclerView asks for items.
                return MyWallGroupDataList.Count;
            }
        }

        /// <summary>
        /// Sets the user's own react button for the post.
        /// </summary>
        private async void SetLikeData(AdapteMyWallViewHolder viewHolder, MyWallData myWallData)
        {
            // MyReactId 0 means the user has not reacted, and the button falls back to "Like" with
            // the local like drawable.
            if (myWallData.MyReactId != 0)
            {
                // Looks up the react type by id to get its name, type and icon path.
                var reactData = await App.Database.GetReactTypeAsync(myWallData.MyReactId);

                viewHolder.MyReactTextView.Text = reactData.ReactName;
                Color color;
                // ReactTypeId 1 and 2 have their own colours; any other type uses the comment
                // colour.
                if (reactData.ReactTypeId == 1)
                {
                    color = Colors.GetColor(_context, Resource.Color.fbLikeColorBlue);
                }
                else if (reactData.ReactTypeId == 2)
                {
                    color = Colors.GetColor(_context, Resource.Color.per_indicator1);
                }
                else
                {
                    color = Colors.GetColor(_context, Resource.Color.Wall_Comment_color);
                }
                viewHolder.MyReactTextView.SetTextColor(color);
                // The icon is loaded at 30x30 into the button image.
                Picasso.With(_context).Load(reactData.ReactTypeImgPath).Resize(30, 30).CenterCrop().Into(viewHolder.MyReactImageView);
            }
            else
            {
                viewHolder.MyReactTextView.Text = "Like";
                viewHolder.MyReactTextView.SetTextColor(Colors.GetColor(_context, Resource.Color.Wall_Like_color));
                viewHolder.MyReactImageView.SetImageResource(Resource.Drawable.like);
            }
        }

        /// <summary>
        /// Shows the comment count as text only when it is positive and hides the counter at zero
        /// or below.
        /// </summary>
        private void SetTotalCommentData(AdapteMyWallViewHolder viewHolder, MyWallData myWallData)
        {
            if (myWallData.CommentCount > 0)
            {
                viewHolder.TotalCommentTextView.Visibility = ViewStates.Visible;
                viewHolder.TotalCommentTextView.Text = myWallData.CommentCount + "";
            }
            else
            {
                viewHolder.TotalCommentTextView.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Draws the react summary: total count plus up to three distinct react icons.
        /// </summary>
        private async void SetTotalLikeData(AdapteMyWallViewHolder viewHolder, MyWallData myWallData)
        {
            // All three icon slots are hidden first, so a recycled row never keeps icons from an
            // earlier post.
            HineAllReactImageView(viewHolder);
            if (myWallData.ReactCount > 0)
            {
                viewHolder.TotalLikeLinearLayout.Visibility = ViewStates.Visible;
                viewHolder.BorderView.Visibility = ViewStates.Visible;
                viewHolder.TotalLikeTextView.Text = myWallData.ReactCount + "";

                // Distinct react types from the post's react list, then the user's own react if
                // set, with duplicates removed again. For example, types [2,2,5] with MyReactId 1
                // give [2,5,1].
                List<int> lastReact = myWallData.LstReactModel.Select(o => o.ReactType).Distinct().ToList();
                if (myWallData.MyReactId != 0)
                {
                    lastReact.Add(myWallData.MyReactId);
                    lastReact = lastReact.Distinct().ToList();
                }

                int size = lastReact.Count();

                // Only three image views exist, so more than three types are cut to the first
                // three; four types [2,5,7,1] show three icons.
                if (lastReact.Count() > 3)
                {
                    size = 3;
                }
                for (int i = 0; i < size; i++)
                {
                    viewHolder.ReactImageView[i].Visibility = ViewStates.Visible;
                    // Each icon waits for its own database lookup, so the icons appear one after
                    // another.
                    var reactData = await App.Database.GetReactTypeAsync(lastReact[i]);
                    Picasso.With(_context).Load(reactData.ReactTypeImgPath).Into(viewHolder.ReactImageView[i]);
                }
            }
            else
            {
                // With no reacts, the whole summary block and the border line above it are hidden.
                viewHolder.TotalLikeLinearLayout.Visibility = ViewStates.Gone;
                viewHolder.BorderView.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Resets the three react icon slots to Gone.
        /// </summary>
        private void HineAllReactImageView(AdapteMyWallViewHolder viewHolder)
        {
            for (int i = 0; i < 3; i++)
            {
                viewHolder.ReactImageView[i].Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Callbacks from a row, each given the adapter position of the tapped row.
        /// </summary>
        public interface IWallActionClickListener
        {
            void OnLikeClick(int position);
            void OnOpenReactPopupClick(int position, LinearLayout linearLayout);
            void OnAllCommentClick(int position);
            void OnAllReactClick(int position);
            void OnTitleClick(int position);
        }
    }
}
