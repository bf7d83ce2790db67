/*
 * Shows a comment thread as one flat list in which each item's Type picks one of three rows: a
 * parent comment, a child reply, or a box for adding a comment. OnCreateViewHolder inflates a
 * layout per type, and OnBindViewHolder fills it from MyWallCommentList or, for the add row, from
 * saved preferences. Reaction labels and icons are filled by async helpers that look up react
 * types in App.Database, so they appear after binding returns. Each holder wires its click
 * handlers once and reports its current adapter position to one static listener, which every
 * adapter instance and holder shares.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Content;
using Android.Text;
using Android.Graphics;
using ImageViews.Rounded;
using Square.Picasso;
using Android.Text.Method;
using Android.Views.InputMethods;
using System.Globalization;

namespace Trigger.Droid
{
    /// <summary>
    /// Items must be instances of the class that matches their Type, because binding casts each one
    /// by that value.
    /// </summary>
    public class MyWallCommentsAdapter : RecyclerView.Adapter
    {
        private readonly Context _context;
        /// <summary>
        /// Static, so the listener set by the most recently constructed adapter receives clicks
        /// from every holder of every instance. Each handler checks it for null before calling it.
        /// </summary>
        public static IWallCommentActionClickListener _wallCommentActioClickListener { get; set; }
        /// <summary>
        /// Settable and read live by ItemCount, GetItemViewType and binding. After a change,
        /// RecyclerView redraws rows only when it is told through the usual notify calls.
        /// </summary>
        public List<MyWallListitems> MyWallCommentList { get; set; }

        public MyWallCommentsAdapter(Context context, List<MyWallListitems> remarkList, IWallCommentActionClickListener wallCommentActioClickListener)
        {
            _context = context;
            MyWallCommentList = remarkList;
            _wallCommentActioClickListener = wallCommentActioClickListener;
        }
        /// <summary>
        /// The value returned here reaches OnCreateViewHolder as viewType and later reaches binding
        /// as holder.ItemViewType, so it chooses both the layout and the bind branch.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return MyWallCommentList[position].Type;
        }
        /// <summary>
        /// Each layout is inflated with attachToRoot false because RecyclerView attaches the row
        /// itself. A view type other than the three known ones gets null back.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            if (viewType == MyWallListitems.TYPE_PARENT)
            {
                View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.my_wall_parent_comment_list, parent, false);
                AdapterWallParentCommentsViewHolder vh = new AdapterWallParentCommentsViewHolder(itemView);
                return vh;
            }
            else if (viewType == MyWallListitems.TYPE_CHILD)
            {
                View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.my_wall_child_comment_list, parent, false);

                AdapterWallChildCommentsViewHolder vh = new AdapterWallChildCommentsViewHolder(itemView);
                return vh;
            }
            else if (viewType == MyWallListitems.TYPE_ADD_COMMENT)
            {
                View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.my_wall_add_comment_layout, parent, false);

                AdapterWallAddCommentViewHolder vh = new AdapterWallAddCommentViewHolder(itemView);
                return vh;
            }
            return null;
        }

        /// <summary>
        /// Binding switches on the holder's type, not the item's. It then casts the list item: a
        /// TYPE_PARENT item must be a CommentParent and a TYPE_CHILD item a CommentChild, or the
        /// cast throws.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            int type = holder.ItemViewType;

            switch (type)
            {
                case MyWallListitems.TYPE_PARENT:
                    var item = (CommentParent)MyWallCommentList[position];

                    var vh = holder as AdapterWallParentCommentsViewHolder;

                    //commnet by
                    vh.EmployeeNameTextView.Text = NameUtility.Initials(item.MyWallcommentData.FirstName, item.MyWallcommentData.LastName);

                    // With no photo path, the initials text is shown and the image view is hidden,
                    // so a recycled holder does not show the last photo loaded into it.
                    if (string.IsNullOrEmpty(item.MyWallcommentData.CommentByImgPath))
                    {
                        vh.EmployeeImageView.Visibility = ViewStates.Gone;
                        vh.EmployeeNameTextView.Visibility = ViewStates.Visible;

                    }
                    else
                    {
                        //Load Image
                        vh.EmployeeNameTextView.Visibility = ViewStates.Gone;
                        vh.EmployeeImageView.Visibility = ViewStates.Visible;

                        // Picasso scales the photo and crops it to fill a 300 by 300 square, so a
                        // 600 by 400 source is scaled to 450 by 300 and then loses 75 pixels from
                        // each side.
                        Picasso.With(_context).Load(item.MyWallcommentData.CommentByImgPath).Resize(300, 300)
                     .CenterCrop()
                     .Into(vh.EmployeeImageView);

                    }

                    // comment by name
                    vh.NameTextView.Text = item.MyWallcommentData.FirstName + " " + item.MyWallcommentData.LastName;
                    // ReplyTextView_Click turns clicks off, and each bind turns them back on, so a
                    // holder reused for a new row can reply again.
                    vh.ReplyTextView.Clickable = true;

                    // date 
                    string date = "";
                    // The stored comment date is parsed with the first pattern and shown with the
                    // second, using the invariant culture, so the AM/PM marker and digits do not
                    // depend on the device language.
                    date = DateTimeFormat.ConvertDateTimeFormatFromUtc(item.MyWallcommentData.CommentDate, "yyyy-MM-dd'T'HH:mm:ss", "MM/dd/yyyy, hh:mm tt", CultureInfo.InvariantCulture);

                    vh.DateTextView.Text = date;

                    // remarks

                    vh.RemarksTextView.Text = item.MyWallcommentData.Comment;

                    //Like on Remark and Replied
                    SetTotalLikeDataParent(vh, item.MyWallcommentData);


                    // Both like helpers are async void. They return at their first database await,
                    // so binding carries on, and the label, counts and icons update when the
                    // lookups finish.
                    SetLikeDataParent(vh, item.MyWallcommentData);
                    // The reply preview is hidden first, so a recycled holder does not keep a
                    // preview from an earlier row. The branch below is the only place that shows
                    // it.
                    vh.MoreReplyLinearLayout.Visibility = ViewStates.Gone;
                    // repliy
                    if (item.MyWallcommentData.LstChildComments != null)
                    {
                        var repliedCount = item.MyWallcommentData.LstChildComments.Count;

                        // The preview appears only when there is at least one reply and the
                        // replies are not already expanded (IsChildCommentShown is false). It then
                        // shows the first reply's author.
                        if (repliedCount > 0 && item.MyWallcommentData.IsChildCommentShown == false)
                        {
                            //reply
                            var repliData = item.MyWallcommentData.LstChildComments[0];
                            vh.MoreReplyLinearLayout.Visibility = ViewStates.Visible;

                            vh.ReplyNameTextView.Text = NameUtility.Initials(repliData.FirstName, repliData.LastName);

                            if (string.IsNullOrEmpty(repliData.CommentByImgPath))
                            {
                                vh.ReplyNameTextView.Visibility = ViewStates.Visible;
                                vh.EmployeeReplyImageView.Visibility = ViewStates.Gone;
                            }
                            else
                            {
                                vh.ReplyNameTextView.Visibility = ViewStates.Gone;
                                vh.EmployeeReplyImageView.Visibility = ViewStates.Visible;
                                Picasso.With(_context).Load(repliData.CommentByImgPath).Resize(300, 300)
                                         .CenterCrop()
                                         .Into(vh.EmployeeReplyImageView);
                            }

                            // string.Join puts one space between the parts, so First and Last
                            // become "First Last".
                            string name = string.Join(" ", repliData.FirstName, repliData.LastName);
                            // A single reply reads "First Last replied". With 3 replies the else
                            // branch gives "First Last replied and 2 more reply", since the count
                            // excludes the reply that is named.
                            if (repliedCount == 1)
                            {

                                vh.MoreRepliedTextView.Text = string.Join(" ", name, "replied");
                            }
                            else
                            {
                                string replied = name + " replied";
                                string remainingReplied = "and " + (repliedCount - 1) + " more reply";
                                vh.MoreRepliedTextView.Text = string.Join(" ", replied, remainingReplied);
                            }

                        }
                    }

                    break;
                case MyWallListitems.TYPE_CHILD:
                    // Reply rows show the same avatar, name, date, text and reaction data as
                    // parent rows, but they have no reply preview.
                    var itemChild = (CommentChild)MyWallCommentList[position];

                    var vhChlid = holder as AdapterWallChildCommentsViewHolder;

                    //commnet by

                    vhChlid.EmployeeNameTextView.Text = NameUtility.Initials(itemChild.ChildComments.FirstName, itemChild.ChildComments.LastName);

                    // As in the parent row, one of the two views is hidden so a recycled holder
                    // never shows both the initials and an old photo.
                    if (string.IsNullOrEmpty(itemChild.ChildComments.CommentByImgPath))
                    {
                        vhChlid.EmployeeImageView.Visibility = ViewStates.Gone;
                        vhChlid.EmployeeNameTextView.Visibility = ViewStates.Visible;

                    }
                    else
                    {
                        //Load Image
                        vhChlid.EmployeeNameTextView.Visibility = ViewStates.Gone;
                        vhChlid.EmployeeImageView.Visibility = ViewStates.Visible;

                        Picasso.With(_context).Load(itemChild.ChildComments.CommentByImgPath).Resize(300, 300)
                     .CenterCrop()
                     .Into(vhChlid.EmployeeImageView);

                    }

                    // comment by name
                    vhChlid.NameTextView.Text = itemChild.ChildComments.FirstName + " " + itemChild.ChildComments.LastName;

                    // date 
                    string dateChild = "";
                    // Uses the same parse and display patterns as the parent row, so both kinds of
                    // row show dates alike.
                    dateChild = DateTimeFormat.ConvertDateTimeFormatFromUtc(itemChild.ChildComments.CommentDate, "yyyy-MM-dd'T'HH:mm:ss", "MM/dd/yyyy, hh:mm tt", CultureInfo.InvariantCulture);

                    vhChlid.DateTextView.Text = dateChild;

                    // remarks

                    vhChlid.RemarksTextView.Text = itemChild.ChildComments.Comment;



                    //Like on Remark and Replied
                    SetTotalLikeDataChild(vhChlid, itemChild.ChildComments);


                    // Both helpers are async void, so the like label and reaction icons may appear
                    // after this bind has returned.
                    SetLikeDataChild(vhChlid, itemChild.ChildComments);

                    break;
                case MyWallListitems.TYPE_ADD_COMMENT:

                    // This row shows the signed-in user, not a list item. Its name and photo come
                    // from values saved under "firstname", "lastname" and "empImagePath".
                    var vhAddComment = holder as AdapterWallAddCommentViewHolder;

                    // The current user's initials come from the saved first and last names. An
                    // empty saved name adds no letter.
                    vhAddComment.EmployeeNameTextView.Text = NameUtility.Initials(SharedPreference.GetString(_context, "firstname"), SharedPreference.GetString(_context, "lastname"));


                    var imagePath = SharedPreference.GetString(_context, "empImagePath");

                    // Only the initials view's visibility is switched here. When a path exists,
                    // Picasso fills the image view with the cropped 300 by 300 photo.
                    if (string.IsNullOrEmpty(imagePath))
                    {
                        vhAddComment.EmployeeNameTextView.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        vhAddComment.EmployeeNameTextView.Visibility = ViewStates.Gone;
                        Picasso.With(_context).Load(imagePath).Resize(300, 300)
                     .CenterCrop()
                     .Into(vhAddComment.EmployeeImageView);
                    }

                    break;
            }
        }

        /// <summary>
        /// All three icon slots are hidden before a bind, so a recycled holder starts clean.
        /// SetTotalLikeDataParent then shows at most three of them again.
        /// </summary>
        private void HineAllReactImageViewParent(AdapterWallParentCommentsViewHolder viewHolder)
        {
            for (int i = 0; i < 3; i++)
            {
                viewHolder.ReactImageView[i].Visibility = ViewStates.Gone;

            }
        }
        private void HineAllReactImageViewChild(AdapterWallChildCommentsViewHolder viewHolder)
        {
            for (int i = 0; i < 3; i++)
            {
                viewHolder.ReactImageView[i].Visibility = ViewStates.Gone;

            }
        }

        /// <summary>
        /// Sets the like label to the user's own reaction. A MyReactId of 0 means no reaction,
        /// which shows "Like" in UncheckedColor. Otherwise it shows the react type's ReactName,
        /// colored light_blue for id 1, heartRed for id 2 and LLAM_Blue for any other id.
        /// </summary>
        private async void SetLikeDataParent(AdapterWallParentCommentsViewHolder viewHolder, MyWallcommentData myWallData)
        {
            // This default is used only in the no-reaction branch, because the other branch always
            // assigns a new color.
            Color color = Colors.GetColor(_context, Resource.Color.UncheckedColor);

            if (myWallData.MyReactId != 0)
            {
                var reactTypeData = await App.Database.GetReactTypeAsync(myWallData.MyReactId);
                viewHolder.LikeTextView.Text = reactTypeData.ReactName;

                if (reactTypeData.ReactTypeId == 1)
                {
                    color = Colors.GetColor(_context, Resource.Color.light_blue);
                }
                else if (reactTypeData.ReactTypeId == 2)
                {
                    color = Colors.GetColor(_context, Resource.Color.heartRed);
                }
                else
                {
                    color = Colors.GetColor(_context, Resource.Color.LLAM_Blue);
                }



                viewHolder.LikeTextView.SetTextColor(color);
            }
            else
            {
                viewHolder.LikeTextView.Text = "Like";
                viewHolder.LikeTextView.SetTextColor(color);
            }


        }


        /// <summary>
        /// Shows the total reaction count and up to three distinct reaction icons, or hides the
        /// whole block when ReactCount is 0 or less. Each icon is drawn from the ReactTypeImgPath
        /// of its react type.
        /// </summary>
        private async void SetTotalLikeDataParent(AdapterWallParentCommentsViewHolder viewHolder, MyWallcommentData myWallData)
        {
            HineAllReactImageViewParent(viewHolder);
            if (myWallData.ReactCount > 0)
            {
                viewHolder.TotalLikeLinearLayout.Visibility = ViewStates.Visible;
                viewHolder.TotalLikeTextView.Text = myWallData.ReactCount.ToString();


                // Distinct reaction types are kept in first-seen order. The user's own type is
                // added last, so it stays in view only while fewer than three other types exist.
                // For example, others [2,1,2] with MyReactId 3 give [2,1,3], while others [1,2,4]
                // with MyReactId 5 give [1,2,4,5] and 5 is cut off by the cap below.
                var lastReact = myWallData.LstReactModel.Select(o => o.ReactType).Distinct().ToList();
                if (myWallData.MyReactId != 0)
                {
                    lastReact.Add(myWallData.MyReactId);
                    lastReact = lastReact.Distinct().ToList();
                }
                // The cap matches the three ImageView slots in the holder. An index of 3 or more
                // would run past ReactImageView.
                int size = lastReact.Count();
                if (lastReact.Count() > 3)
                {
                    size = 3;
                }
                for (int i = 0; i < size; i++)
                {
                    viewHolder.ReactImageView[i].Visibility = ViewStates.Visible;
                    // Each icon is made visible first, and its image arrives after its own awaited
                    // lookup. The lookups run one after another in slot order.
                    var reactTypeData = await App.Database.GetReactTypeAsync(lastReact[i]);
                    Picasso.With(_context).Load(reactTypeData.ReactTypeImgPath)
                  .Into(viewHolder.ReactImageView[i]);
                }

            }
            else
            {
                viewHolder.TotalLikeLinearLayout.Visibility = ViewStates.Gone;
            }
        }
        /// <summary>
        /// Uses the same label and color mapping as SetLikeDataParent, for reply rows. The default
        /// color is read only when it is needed.
        /// </summary>
        private async void SetLikeDataChild(AdapterWallChildCommentsViewHolder viewHolder, LstChildComment myWallData)
        {

            if (myWallData.MyReactId != 0)
            {
                var reactTypeData = await App.Database.GetReactTypeAsync(myWallData.MyReactId);
                viewHolder.LikeTextView.Text = reactTypeData.ReactName;
                Color color = Colors.GetColor(_context, Resource.Color.UncheckedColor);

                if (reactTypeData.ReactTypeId == 1)
                {
                    color = Colors.GetColor(_context, Resource.Color.light_blue);
                }
                else if (reactTypeData.ReactTypeId == 2)
                {
                    color = Colors.GetColor(_context, Resource.Color.heartRed);
                }
                else
                {
                    color = Colors.GetColor(_context, Resource.Color.LLAM_Blue);
                }
                viewHolder.LikeTextView.SetTextColor(color);

            }
            else
            {
                viewHolder.LikeTextView.Text = "Like";
                viewHolder.LikeTextView.SetTextColor(Colors.GetColor(_context, Resource.Color.UncheckedColor));
            }


        }


        /// <summary>
        /// Works like SetTotalLikeDataParent, using the reply's own counts, reactions and
        /// MyReactId.
        /// </summary>
        private async void SetTotalLikeDataChild(AdapterWallChildCommentsViewHolder viewHolder, LstChildComment myWallData)
        {
            HineAllReactImageViewChild(viewHolder);
            if (myWallData.ReactCount > 0)
            {
                viewHolder.TotalLikeLinearLayout.Visibility = ViewStates.Visible;
                viewHolder.TotalLikeTextView.Text = myWallData.ReactCount.ToString();

                
                var lastReact = myWallData.LstReactModel.Select(o => o.ReactType).Distinct().ToList();
                if (myWallData.MyReactId != 0)
                {
                    lastReact.Add(myWallData.MyReactId);
                    lastReact = lastReact.Distinct().ToList();
                }
                int size = lastReact.Count();
                if (lastReact.Count() > 3)
                {
                    size = 3;
                }
                for (int i = 0; i < size; i++)
                {
                    viewHolder.ReactImageView[i].Visibility = ViewStates.Visible;
                    var reactTypeData = await App.Database.GetReactTypeAsync(lastReact[i]);
                    Picasso.With(_context).Load(reactTypeData.ReactTypeImgPath)
                  .Into(viewHolder.ReactImageView[i]);
                }

            }
            else
            {
                viewHolder.TotalLikeLinearLayout.Visibility = ViewStates.Gone;
            }
        }
        /// <summary>
        /// Every list entry is one row, so parent comments, replies and add-comment rows all count.
        /// </summary>
        public override int ItemCount
        {
            get
            {
                return MyWallCommentList.Count;
            }
        }

        /// <summary>
        /// The id equals the position, so an item's id changes whenever rows above it are inserted
        /// or removed.
        /// </summary>
        public override long GetItemId(int position)
        {

            return position;
        }

        /// <summary>
        /// Builds styled text in which remarkType is wrapped in a font color tag, followed by " - "
        /// and the remark, for example "Type - text" with "Type" in color. Android N and later take
        /// the overload with an explicit legacy mode, and older versions take the single-argument
        /// form.
        /// </summary>
        private ISpanned Remarks(string remarkType, string remark)
        {
            ISpanned txtView;
            if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
            {
                txtView = Html.FromHtml("<font color=\"#3C9AEF\">" + remarkType + "</font> - " + remark, FromHtmlOptions.ModeLegacy);
            }
            else
            {
                txtView = Html.FromHtml("<font color=\"#3C9AEF\">" + remarkType + "</font> - " + remark);
            }
            return txtView;
        }

        /// <summary>
        /// Looks up its views once and wires its handlers once. Because the handlers read
        /// AbsoluteAdapterPosition when clicked, they still report the right row after the holder
        /// is recycled.
        /// </summary>
        public class AdapterWallParentCommentsViewHolder : RecyclerView.ViewHolder
        {

            public RoundedImageView EmployeeImageView { get; set; }
            public RoundedImageView EmployeeReplyImageView { get; set; }
            public RoundedImageView EmployeeChildCommentImageView { get; set; }
            public TextView EmployeeNameTextView { get; set; }
            public TextView EmployeeNameChildCommentTextView { get; set; }
            public TextView NameTextView { get; set; }
            public TextView DateTextView { get; set; }
            public TextView RemarksTextView { get; set; }
            public TextView LikeTextView { get; set; }
            public TextView ReplyTextView { get; set; }
            public TextView MoreRepliedTextView { get; set; }
            public TextView ReplyNameTextView { get; set; }
            
            public TextView TotalLikeTextView { get; set; }
            public LinearLayout TotalLikeLinearLayout { get; set; }
            public LinearLayout LikeLinearLayout { get; set; }
            public LinearLayout MoreReplyLinearLayout { get; set; }

            /// <summary>
            /// The three slots are fixed at construction. They are filled in order from the ids
            /// ReactImageView, ReactImageView2 and ReactImageView3.
            /// </summary>
            public ImageView[] ReactImageView = new ImageView[3];
            public AdapterWallParentCommentsViewHolder(View itemView) : base(itemView)
            {
                EmployeeImageView = itemView.FindViewById<RoundedImageView>(Resource.Id.Avatar);
                EmployeeReplyImageView = itemView.FindViewById<RoundedImageView>(Resource.Id.EmployeeReplyImageView);
                EmployeeChildCommentImageView = itemView.FindViewById<RoundedImageView>(Resource.Id.AvatarChildImageView);
                EmployeeNameTextView = itemView.FindViewById<TextView>(Resource.Id.EmployeeNameTextView);
                EmployeeNameChildCommentTextView = itemView.FindViewById<TextView>(Resource.Id.EmployeeNameChildCommentTextView);
                NameTextView = itemView.FindViewById<TextView>(Resource.Id.NameTextView);
                DateTextView = itemView.FindViewById<TextView>(Resource.Id.DateTextView);
                LikeTextView = itemView.FindViewById<TextView>(Resource.Id.LikeTextView);
                ReplyTextView = itemView.FindViewById<TextView>(Resource.Id.ReplyTextView);
                RemarksTextView = itemView.FindViewById<TextView>(Resource.Id.RemarksTextView);
                
                TotalLikeTextView = itemView.FindViewById<TextView>(Resource.Id.TotalLikeTextView);
                MoreRepliedTextView = itemView.FindViewById<TextView>(Resource.Id.MoreRepliedTextView);
                ReplyNameTextView = itemView.FindViewById<TextView>(Resource.Id.ReplyNameTextView);

                ReactImageView[0] = itemView.FindViewById<ImageView>(Resource.Id.ReactImageView);
                ReactImageView[1] = itemView.FindViewById<ImageView>(Resource.Id.ReactImageView2);
                ReactImageView[2] = itemView.FindViewById<ImageView>(Resource.Id.ReactImageView3);

                TotalLikeLinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.TotalReactLayout);
                LikeLinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.LikeLayout);
                MoreReplyLinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.MoreReplyLinearLayout);

                LikeTextView.Click += LikeTextView_Click;
                LikeTextView.LongClick += LikeTextView_LongClick;

                TotalLikeLinearLayout.Click += TotalLikeLinearLayout_Click;

                ReplyTextView.Click += ReplyTextView_Click;

                MoreReplyLinearLayout.Click += MoreReplyLinearLayout_Click;
                
            }

            private void LikeTextView_LongClick(object sender, View.LongClickEventArgs e)
            {

                if (_wallCommentActioClickListener != null)
                {

                    // Passes the like layout along with the position, so the listener has a view
                    // to place the reaction popup against.
                    _wallCommentActioClickListener.OnOpenReactPopupParentCommentClick(AbsoluteAdapterPosition, LikeLinearLayout);
                }
            }

            /// <summary>
            /// Tapping the reply preview calls the same listener method with the same arguments as
            /// the Reply button.
            /// </summary>
            private void MoreReplyLinearLayout_Click(object sender, EventArgs e)
            {
                if (_wallCommentActioClickListener != null)
                {

                    _wallCommentActioClickListener.OnReplyParentCommentClick(AbsoluteAdapterPosition, MoreReplyLinearLayout);
                }
            }

            private void ReplyTextView_Click(object sender, EventArgs e)
            {
                // Replying turns off clicks on this view until the holder is bound to a row
                // again.
                ReplyTextView.Clickable = false;
                // The listener gets the preview layout even when this was tapped through the Reply
                // button.
                if (_wallCommentActioClickListener != null)
                {

                    _wallCommentActioClickListener.OnReplyParentCommentClick(AbsoluteAdapterPosition, MoreReplyLinearLayout);
                }
            }

            private void TotalLikeLinearLayout_Click(object sender, EventArgs e)
            {

                if (_wallCommentActioClickListener != null)
                {

                    _wallCommentActioClickListener.OnAllReactParentClick(AbsoluteAdapterPosition);
                }
            }

            private void LikeTextView_Click(object sender, EventArgs e)
            {
                if (_wallCommentActioClickListener != null)
                {

                    _wallCommentActioClickListener.OnLikeParentClick(AbsoluteAdapterPosition);
                }
            }
        }

       

        /// <summary>
        /// Unlike the parent holder, this one has no reply preview, and its reply callback carries
        /// only the position.
        /// </summary>
        public class AdapterWallChildCommentsViewHolder : RecyclerView.ViewHolder
        {

            public RoundedImageView EmployeeImageView { get; set; }

            public TextView EmployeeNameTextView { get; set; }
            public TextView NameTextView { get; set; }
            public TextView DateTextView { get; set; }
            public TextView RemarksTextView { get; set; }
            public TextView LikeTextView { get; set; }
            public TextView ReplyTextView { get; set; }
            
            public TextView TotalLikeTextView { get; set; }
            public LinearLayout TotalLikeLinearLayout { get; set; }
            public LinearLayout LikeLinearLayout { get; set; }
            public ImageView[] ReactImageView = new ImageView[3];
            public AdapterWallChildCommentsViewHolder(View itemView) : base(itemView)
            {
                EmployeeImageView = itemView.FindViewById<RoundedImageView>(Resource.Id.Avatar);

                EmployeeNameTextView = itemView.FindViewById<TextView>(Resource.Id.EmployeeNameTextView);
                NameTextView = itemView.FindViewById<TextView>(Resource.Id.NameTextView);
                DateTextView = itemView.FindViewById<TextView>(Resource.Id.DateTextView);
                LikeTextView = itemView.FindViewById<TextView>(Resource.Id.LikeTextView);
                ReplyTextView = itemView.FindViewById<TextView>(Resource.Id.ReplyTextView);
                RemarksTextView = itemView.FindViewById<TextView>(Resource.Id.RemarksTextView);
                
                TotalLikeTextView = itemView.FindViewById<TextView>(Resource.Id.TotalLikeTextView);

                ReactImageView[0] = itemView.FindViewById<ImageView>(Resource.Id.ReactImageView);
                ReactImageView[1] = itemView.FindViewById<ImageView>(Resource.Id.ReactImageView2);
                ReactImageView[2] = itemView.FindViewById<ImageView>(Resource.Id.ReactImageView3);

                TotalLikeLinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.TotalReactLayout);
                LikeLinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.LikeLayout);

                LikeTextView.Click += LikeTextView_Click;
                LikeTextView.LongClick += LikeTextView_LongClick;

                TotalLikeLinearLayout.Click += TotalLikeLinearLayout_Click;
                ReplyTextView.Click += ReplyTextView_Click;


            }

            private void LikeTextView_LongClick(object sender, View.LongClickEventArgs e)
            {
                if (_wallCommentActioClickListener != null)
                {

                    _wallCommentActioClickListener.OnOpenReactPopupChildCommentClick(AbsoluteAdapterPosition, LikeLinearLayout);
                }
            }

            private void ReplyTextView_Click(object sender, EventArgs e)
            {
                // Clicks on reply stay off until something sets Clickable back to true. Only the
                // parent branch of OnBindViewHolder does that.
                ReplyTextView.Clickable = false;
                if (_wallCommentActioClickListener != null)
                {

                    _wallCommentActioClickListener.OnReplyChildCommentClick(AbsoluteAdapterPosition);
                }
            }

            private void TotalLikeLinearLayout_Click(object sender, EventArgs e)
            {
                if (_wallCommentActioClickListener != null)
                {

                    // Reports the row position so the listener can find the reply whose full
                    // reaction list should open.
                    _wallCommentActioClickListener.OnAllReactChildClick(AbsoluteAdapterPosition);
                }
            }

            private void LikeTextView_Click(object sender, EventArgs e)
            {
                if (_wallCommentActioClickListener != null)
                {

                    _wallCommentActioClickListener.OnLikeChildClick(AbsoluteAdapterPosition);
                }
            }
        }

        /// <summary>
        /// Holds the field for typing a new reply. It reports the finished text through
        /// OnActionDoneClick along with the EditText itself, so the listener can read or clear it.
        /// </summary>
        public class AdapterWallAddCommentViewHolder : RecyclerView.ViewHolder
        {
            public RoundedImageView EmployeeImageView { get; set; }

            public TextView EmployeeNameTextView { get; set; }
            public RelativeLayout ChildCommentLinearLayout { get; set; }
            public EditText ChildCommentEditText { get; set; }

            public AdapterWallAddCommentViewHolder(View itemView) : base(itemView)
            {

                ChildCommentLinearLayout = itemView.FindViewById<RelativeLayout>(Resource.Id.ChildCommentLinearLayout);
                ChildCommentEditText = itemView.FindViewById<EditText>(Resource.Id.ChildCommentEditText);

                EmployeeImageView = itemView.FindViewById<RoundedImageView>(Resource.Id.AvatarChildImageView);

                EmployeeNameTextView = itemView.FindViewById<TextView>(Resource.Id.EmployeeNameChildCommentTextView);


                ChildCommentEditText.AfterTextChanged += ChildCommentEditText_AfterTextChanged;
                ChildCommentEditText.EditorAction += ChildCommentEditText_EditorAction;

                // The raw multi-line input type lets long text wrap onto several lines, while the
                // keyboard's action key stays Done rather than inserting a newline.
                ChildCommentEditText.ImeOptions = ImeAction.Done;
                ChildCommentEditText.SetRawInputType(Android.Text.InputTypes.TextFlagMultiLine);


            }

            private void ChildCommentEditText_EditorAction(object sender, TextView.EditorActionEventArgs e)
            {
                // Empty text is never submitted. Leading spaces are cleared by the text-changed
                // handler, so submitted text cannot begin with a space.
                if (ChildCommentEditText.Text.Length > 0 && e.ActionId == ImeAction.Done)
                {
                    if (_wallCommentActioClickListener != null)
                    {

                        _wallCommentActioClickListener.OnActionDoneClick(AbsoluteAdapterPosition, ChildCommentEditText);
                    }
                }
            }

            private void ChildCommentEditText_AfterTextChanged(object sender, AfterTextChangedEventArgs e)
            {

                // Any text that begins with a space is wiped completely, so pasting " hello"
                // leaves the field empty. Setting Text here raises this event again, but the empty
                // text no longer starts with a space, so it does not loop.
                if (ChildCommentEditText.Text.ToString().StartsWith(" "))
                {
                    ChildCommentEditText.Text = string.Empty;

                }

                // The background switches at three wrapped lines. Two lines keep
                // round_layout_border_grey_thin, and three or more use round_layout_border_grey.
                if (ChildCommentEditText.Layout.LineCount >= 3)
                {
                    ChildCommentEditText.SetBackgroundResource(Resource.Drawable.round_layout_border_grey);
                }
                else
                {
                    ChildCommentEditText.SetBackgroundResource(Resource.Drawable.round_layout_border_grey_thin);
                }

            }
        }
        /// <summary>
        /// Every position passed here is an absolute adapter position, and callers use it to index
        /// MyWallCommentList. Parent and reply rows each have their own like, popup, reply and
        /// all-reactions methods.
        /// </summary>
        public interface IWallCommentActionClickListener
        {
            void OnLikeParentClick(int position);
            void OnLikeChildClick(int position);
            void OnOpenReactPopupParentCommentClick(int position, LinearLayout linearLayout);
            void OnReplyParentCommentClick(int position, LinearLayout linearLayout);
            
            void OnAllReactParentClick(int position);
            void OnOpenReactPopupChildCommentClick(int position, LinearLayout linearLayout);
            void OnReplyChildCommentClick(int position);
            
            void OnAllReactChildClick(int position);

            /// <summary>
            /// Called only for non-empty text when the Done action fires, with the EditText passed
            /// as well so the listener can read or reset what was typed.
            /// </summary>
            void OnActionDoneClick(int position, EditText editText);
        }
    }
}
