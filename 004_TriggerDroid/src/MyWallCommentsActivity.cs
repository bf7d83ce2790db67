/*
 * Shows the comment thread of one wall post in a recycler view and lets the user add top-level
 * comments, add replies, and add, change or remove their own reaction on any comment. Every row
 * lives in one flat list, CommentListItems, which mixes parent rows, child rows and add-comment
 * input cards. The reply handlers splice child rows and an input card in after a parent, and
 * edittextAddPosition records where the next posted reply goes. The reaction handlers first store
 * their target in shared fields (spark id, comment id, the parent or child row, isParentComment)
 * and change counts locally, and only then call the server methods that read those fields. Each
 * server call checks connectivity and shows progress, and on an unauthorized status it refreshes
 * the token and reruns itself through a numeric call code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Content;
using AndroidX.AppCompat.App;
using AndroidX.RecyclerView.Widget;
using ImageViews.Rounded;
using Square.Picasso;
using Android.Text;
using System.Threading.Tasks;
using Android.Views;
using Android.Widget;
using Android.Text.Style;
using Android.Graphics;
using AndroidX.AppCompat.Widget;
using Android.Renderscripts;
using Android.Views.InputMethods;
using Android.Content.Res;
using AndroidX.Fragment.App;
using Android.Webkit;
using System.Globalization;
using Plugin.Connectivity;
using Newtonsoft.Json;

namespace Trigger.Droid
{
    /// <summary>
    /// Portrait-only screen that is not a launcher. It is the callback target both for the
    /// adapter's row taps (IWallCommentActionClickListener) and for the reaction popup's choice
    /// (IReactClickListener, through OnReactClick). It reads SparkId, SparkIds and
    /// ParentCommentCount from its start intent, and on back it returns a row count as
    /// MyWallCommentCount.
    /// </summary>
    [Activity(Label = "ActivityMyWallComments", MainLauncher = false, Theme = "@style/MyTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class MyWallCommentsActivity : AndroidX.AppCompat.App.AppCompatActivity, MyWallCommentsAdapter.IWallCommentActionClickListener, PopUpWindowDialog.IReactClickListener
    {
        ImageView BackArrowImageView;
        RecyclerView mRecyclerViewComments;
        TextView TextviewNoComments;
        TextView TextViewViewMoreComment;
        EditText ParentCommentEdittext;
        public RoundedImageView EmployeeImageView;
        public TextView EmployeeNameTextView;
        /// <summary>
        /// Filled by ServiceCallGetAllReact and handed to the reactions bottom sheet.
        /// </summary>
        List<LstReactModel> AllReactData = new List<LstReactModel>();

        /// <summary>
        /// Built in SetAdapter over CommentListItems. Each handler that changes the list calls
        /// NotifyDataSetChanged on it afterwards.
        /// </summary>
        MyWallCommentsAdapter adapterMyWallComments;
        /// <summary>
        /// Flat row list: parent rows for top-level comments, child rows for expanded replies, and
        /// AddComment input cards. Positions the adapter reports are indexes into this list.
        /// </summary>
        List<MyWallListitems> CommentListItems = new List<MyWallListitems>();
        /// <summary>
        /// Holds only the most recently loaded page, or the single newly posted comment. SetAdapter
        /// appends it to CommentListItems.
        /// </summary>
        List<MyWallcommentData> MyWallCommentList;
        /// <summary>
        /// Request objects are kept in fields rather than passed as arguments, so that RefreshToken
        /// can rerun a call with the same request after a token refresh.
        /// </summary>
        private AddReactRequestModel AddReactRequestModel;
        private AddMyWallCommentRequestModel AddMyWallCommentRequest;
        /// <summary>
        /// Post id from the intent. It is sent with each new comment or reply.
        /// </summary>
        int sparkId;
        /// <summary>
        /// Starts as the total number of parent comments from the intent. SetViewMoreCommentData
        /// subtracts each loaded page's size from it to decide whether "view more" stays visible.
        /// </summary>
        int ParentCommentCount;
        /// <summary>
        /// Target of the most recent reaction action. OnReactClick, ServiceCallDeleteReact and
        /// ServiceCallGetAllReact all read these two fields instead of taking arguments.
        /// </summary>
        int SelectesSparkId;
        int SelectedCommentId;
        int ReactSelectedPosition;
        /// <summary>
        /// Tells OnReactClick whether to update _commentParent or _commentChild. Each parent or
        /// child react handler sets it before a popup or like can reach OnReactClick.
        /// </summary>
        bool isParentComment;
        /// <summary>
        /// One-based page index for the comment list. Only the "view more" tap increments it.
        /// </summary>
        int pageNumber = 1;


        /// <summary>
        /// Index in CommentListItems where the next posted reply row is inserted. Each successful
        /// reply moves it up by one, so replies stack in order above the input card.
        /// </summary>
        int edittextAddPosition;
        int CommentCount; // com cmt count of all comment +child comments

        /// <summary>
        /// Codes that RefreshToken switches on to rerun the matching service call after a token
        /// refresh.
        /// </summary>
        const int _addReactcall = 1, _deleteReactCall = 2, _getAllReactCall = 3, _getMywallCommentCall = 4, _addMywallCommentCall = 5;

        /// <summary>
        /// Last child or parent row acted on. OnReactClick writes the chosen reaction into one of
        /// them, chosen by isParentComment.
        /// </summary>
        CommentChild _commentChild;
        CommentParent _commentParent;

        /// <summary>
        /// Deserialized from the JSON string extra. The first element keys the comment list
        /// request, and the whole list is sent with every add-comment and add-react request.
        /// </summary>
        List<int> _sparkIds;


        #region Child Comment Click
        /// <summary>
        /// Long-press style reaction toggle for a reply row. The target fields are set before the
        /// popup opens, because the choice comes back later through OnReactClick, which reads them.
        /// If the user already reacted, the reaction is removed locally and on the server instead.
        /// </summary>
        public async void OnOpenReactPopupChildCommentClick(int position, LinearLayout linearLayout)
        {
            isParentComment = false;
            _commentChild = (CommentChild)CommentListItems[position];
            SelectesSparkId = _commentChild.ChildComments.SparkId;
            SelectedCommentId = _commentChild.ChildComments.CommentId;
            ReactSelectedPosition = position;

            if (_commentChild.ChildComments.MyReactId == 0)
            {
                PopUpWindowDialog popUpWindowDialog = new PopUpWindowDialog(this, this);
                popUpWindowDialog.ShowReactPopUp(linearLayout);
            }
            else
            {
                _commentChild.ChildComments.MyReactId = 0;
                _commentChild.ChildComments.ReactCount--;
                // Removes every reaction by the signed-in employee from this reply's list, matched
                // by the employee id stored in preferences.
                _commentChild.ChildComments.LstReactModel.RemoveAll(x => x.ReactedBy == SharedPreference.GetInt(this, "employeeId"));
                adapterMyWallComments.NotifyDataSetChanged();
                await ServiceCallDeleteReact();
            }
        }

        /// <summary>
        /// Opens the reply input card for a reply's parent thread. It finds the parent among the
        /// parent rows by ParentCommentId and marks that parent as expanded.
        /// </summary>
        public void OnReplyChildCommentClick(int position)
        {
            CommentChild commentChild = (CommentChild)CommentListItems[position];
            int pId = commentChild.ChildComments.ParentCommentId;

            // Only parent rows are searched, so the casts to CommentParent below cannot fail on
            // child rows or input cards.
            List<MyWallListitems> tempList = CommentListItems.Where(r => r.Type == MyWallListitems.TYPE_PARENT).ToList();

            foreach (var x in tempList)
            {
                var parentComment = (CommentParent)x;
                if ((parentComment.MyWallcommentData.CommentId == pId)) //parent position found in list
                {
                    parentComment.isShownCommentBox = true;
                    parentComment.MyWallcommentData.IsChildCommentShown = true;
                    // Worked example: the parent is at index 4 with two replies, so parentPosition
                    // is 5 and the card index is 7, just after the reply rows at 5 and 6. If no
                    // parent matches, edittextAddPosition keeps its previous value.
                    commentChild.ParentCommentPosition = CommentListItems.IndexOf(x);
                    int parentPosition = commentChild.ParentCommentPosition + 1;
                    // The card index is one past the parent's position at the time of the tap plus the
                    // parent's reply count. It is only computed when the parent is found in the list.
                    edittextAddPosition = parentPosition + parentComment.MyWallcommentData.LstChildComments.Count;
                    break;
                }
            }

            //add comment card
            if (!(commentChild.isShownCommentBox))
            {
                AddComment addCommentobj = new AddComment();
                addCommentobj.ParentCommentId = pId;
                CommentListItems.Insert(edittextAddPosition, addCommentobj); // comment card
                adapterMyWallComments.NotifyDataSetChanged();
            }
        }


        /// <summary>
        /// Loads the full reaction list for a reply. The bottom sheet opens from
        /// ServiceCallGetAllReact only when that list is non-empty.
        /// </summary>
        public async void OnAllReactChildClick(int position)
        {
            CommentChild childObj = (CommentChild)CommentListItems[position];
            SelectesSparkId = childObj.ChildComments.SparkId;
            SelectedCommentId = childObj.ChildComments.CommentId;

            await ServiceCallGetAllReact();
        }

        /// <summary>
        /// Submits a reply from an input card. Setting edittextAddPosition to the card's own index
        /// means the new reply is inserted where the card is, pushing the card down one row.
        /// </summary>
        public async void OnActionDoneClick(int position, EditText ChildCommentEditText)
        {
            AddComment addCommentObj = (AddComment)CommentListItems[position];
            edittextAddPosition = position;

            KeyboardUtility.HideKeyBoard(this);

            this.AddMyWallCommentRequest = new AddMyWallCommentRequestModel
            {
                Comment = ChildCommentEditText.Text.Trim(),
                CommentBy = SharedPreference.GetInt(this, "employeeId"),
                CommentDate = DateTime.UtcNow.ToString("MM/dd/yyyy HH:mm:ss", new CultureInfo("en-US")),
                ParentCommentId = addCommentObj.ParentCommentId,
                SparkId = sparkId,
                SparkIds = _sparkIds
            };

            // The box is cleared before the request finishes. The text survives only inside
            // AddMyWallCommentRequest, which RefreshToken reuses on retry.
            ChildCommentEditText.Text = string.Empty;
            await ServiceCallAddMyWallComment();
        }

        /// <summary>
        /// One-tap like toggle for a reply. With no current reaction it goes through OnReactClick
        /// with Like, which sets the count and react id and sends the request.
        /// </summary>
        public async void OnLikeChildClick(int position)
        {
            isParentComment = false;
            _commentChild = (CommentChild)CommentListItems[position];

            SelectesSparkId = _commentChild.ChildComments.SparkId;
            SelectedCommentId = _commentChild.ChildComments.CommentId;
            ReactSelectedPosition = position;

            if (_commentChild.ChildComments.MyReactId == 0)
            {
                OnReactClick((int)ReactColor.Like);
            }
            else
            {
                _commentChild.ChildComments.MyReactId = 0;
                _commentChild.ChildComments.ReactCount--;
                _commentChild.ChildComments.LstReactModel.RemoveAll(x => x.ReactedBy == SharedPreference.GetInt(this, "employeeId"));
                // On this removal path, the list refresh below runs only after the delete call
                // returns. On the like path, OnReactClick has already refreshed the list before
                // its own await.
                await ServiceCallDeleteReact();
            }
            adapterMyWallComments.NotifyDataSetChanged();
        }
        #endregion

        /// <summary>
        /// Night mode is chosen before base.OnCreate and the layout inflation, so the views are
        /// created under the selected mode.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            SetTheme();
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.MywallCommentsActivity);
            Window.SetSoftInputMode(SoftInput.StateAlwaysHidden);
            Window.SetSoftInputMode(SoftInput.AdjustResize);

            try
            {
                // If the extras are missing, sparkId and ParentCommentCount stay 0 and _sparkIds
                // stays null. The list call then fails inside its own try block on _sparkIds[0]
                // and shows the generic error toast. A missing or malformed SparkIds string throws
                // here and is only logged.
                if (Intent.Extras != null)
                {
                    sparkId = Intent.Extras.GetInt("SparkId");
                    _sparkIds = JsonConvert.DeserializeObject<List<int>>(Intent.Extras.GetString("SparkIds"));
                    ParentCommentCount = Intent.Extras.GetInt("ParentCommentCount");
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.ToString());
            }
            // Views must be looked up before click handlers are attached. The list load is started
            // without awaiting, because OnCreate is not async; its result updates the views when
            // the response arrives.
            UIReferenceToolBar();
            UIReferences();
            UIClickEvents();
            Task task = ServiceCallGetMyWallCommentList();

            if (task == null)
            {
                ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
            }
        }

        /// <summary>
        /// Reads the DarkMode preference and sets AppCompat's process-wide default night mode to
        /// match.
        /// </summary>
        private void SetTheme()
        {
            if (SharedPreference.GetBoolean(this, "DarkMode"))
            {
                AppCompatDelegate.DefaultNightMode = AppCompatDelegate.ModeNightYes;
            }
            else
            {
                AppCompatDelegate.DefaultNightMode = AppCompatDelegate.ModeNightNo;
            }
        }

        private void UIClickEvents()
        {
            BackArrowImageView.Click += BackArrowImageView_Click;
            TextViewViewMoreComment.Click += TextViewViewMoreComment_Click;
        }

        /// <summary>
        /// Requests the next page. SetAdapter appends it after the rows already shown, rather than
        /// replacing them.
        /// </summary>
        private async void TextViewViewMoreComment_Click(object sender, EventArgs e)
        {
            pageNumber++;
            await ServiceCallGetMyWallCommentList();
        }

        private void BackArrowImageView_Click(object sender, EventArgs e)
        {
            OnBackPressed();
        }

        /// <summary>
        /// Sets the toolbar as the action bar, applies its background, title colour and title text,
        /// and finds the back arrow that UIClickEvents wires up.
        /// </summary>
        void UIReferenceToolBar()
        {
            AndroidX.AppCompat.Widget.Toolbar mToolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolBar);
            SetSupportActionBar(mToolbar);

            RelativeLayout toolBarRelLayout = FindViewById<RelativeLayout>(Resource.Id.toolBarRelLayout);
            toolBarRelLayout.SetBackgroundColor(Colors.GetColor(this, Resource.Color.colorTrue));

            TextView toolBarTitle = FindViewById<TextView>(Resource.Id.toolBarTitle);
            toolBarTitle.SetTextColor(Colors.GetColor(this, Resource.Color.common_white));
            toolBarTitle.Text = GetString(Resource.String.strtitle_my_Wall);

            BackArrowImageView = FindViewById<ImageView>(Resource.Id.backArrowImageView);
        }
        /// <summary>
        /// Finds the main views and wires the top-level comment box. "View more" and "no comments"
        /// start hidden and are shown later by the list load.
        /// </summary>
        void UIReferences()
        {
            mRecyclerViewComments = FindViewById<RecyclerView>(Resource.Id.recyclerViewWallComments);
            TextviewNoComments = FindViewById<TextView>(Resource.Id.textviewNoComments);
            EmployeeNameTextView = FindViewById<TextView>(Resource.Id.employeeNameTextView);
            EmployeeImageView = FindViewById<RoundedImageView>(Resource.Id.employeeImageView);
            TextViewViewMoreComment = FindViewById<TextView>(Resource.Id.textViewViewMoreComment);
            TextViewViewMoreComment.Visibility = ViewStates.Gone;
            
            ParentCommentEdittext = FindViewById<EditText>(Resource.Id.parentCommentEditText);

            ParentCommentEdittext.AfterTextChanged += ParentCommentEdittext_AfterTextChanged;
            ParentCommentEdittext.EditorAction += ParentCommentEdittext_EditorAction;

            // The Done action is what ParentCommentEdittext_EditorAction listens for. The
            // multi-line flag is set as a raw input type, so long text wraps while the Done key
            // stays.
            ParentCommentEdittext.ImeOptions = ImeAction.Done;
            ParentCommentEdittext.SetRawInputType(InputTypes.TextFlagMultiLine);
            
            TextviewNoComments.Visibility = ViewStates.Gone;

            // The initials act as a fallback avatar. When a stored image URL exists, they are
            // hidden and the image is loaded into the rounded view, resized to 300 by 300 and
            // centre-cropped.
            EmployeeNameTextView.Text = NameUtility.Initials(SharedPreference.GetString(this, "firstname"), SharedPreference.GetString(this, "lastname"));
            var imgUrl = SharedPreference.GetString(this, "empImagePath");
            if (!string.IsNullOrEmpty(imgUrl))
            {
                EmployeeNameTextView.Visibility = ViewStates.Gone;
                Picasso.With(this).Load(imgUrl).Resize(300, 300).CenterCrop().Into(EmployeeImageView);
            }
            else
            {
                EmployeeNameTextView.Visibility = ViewStates.Visible;
            }
        }
        /// <summary>
        /// Appends every comment in MyWallCommentList as a parent row, then creates a fresh
        /// adapter, layout manager and animator over the whole CommentListItems. Earlier pages and
        /// expanded threads therefore stay in place, and new parents go at the end.
        /// </summary>
        void SetAdapter()
        {
            TextviewNoComments.Visibility = ViewStates.Gone;
            mRecyclerViewComments.Visibility = ViewStates.Visible;

            foreach (var _commentData in MyWallCommentList)
            {
                CommentParent _comment = new CommentParent()
                {
                    MyWallcommentData = _commentData,
                };

                CommentListItems.Add(_comment);
            }
            adapterMyWallComments = new MyWallCommentsAdapter(this, CommentListItems, this);
            mRecyclerViewComments.SetLayoutManager(new AndroidX.RecyclerView.Widget.LinearLayoutManager(this));
            mRecyclerViewComments.SetItemAnimator(new AndroidX.RecyclerView.Widget.DefaultItemAnimator());
            mRecyclerViewComments.SetAdapter(adapterMyWallComments);

            //scroll recyclerview
            mRecyclerViewComments.SmoothScrollToPosition(CommentListItems.Count);
        }

        #region Popup Window Dialog-React From Parent and Child Comments
        /// <summary>
        /// Applies a reaction chosen from the popup or from a like tap, using the target fields the
        /// caller set. The count and react id change locally and the list refreshes before the
        /// server call. If that call fails, the local change stays and only a toast or sign-out
        /// follows.
        /// </summary>
        public async void OnReactClick(int reactType)
        {
            this.AddReactRequestModel = new AddReactRequestModel()
            {
                CommentId = SelectedCommentId,
                ReactDate = DateTime.UtcNow.ToString("MM/dd/yyyy HH:mm:ss", new CultureInfo("en-US")),
                ReactedBy = SharedPreference.GetInt(this, "employeeId"),
                ReactType = reactType,
                SparkId = SelectesSparkId,
                SparkIds = _sparkIds
            };

            if (isParentComment)
            {
                _commentParent.MyWallcommentData.MyReactId = this.AddReactRequestModel.ReactType;
                _commentParent.MyWallcommentData.ReactCount++;
            }
            else
            {
                _commentChild.ChildComments.MyReactId = this.AddReactRequestModel.ReactType;
                _commentChild.ChildComments.ReactCount++;
            }

            adapterMyWallComments.NotifyDataSetChanged();

            await ServiceCallAddReact();
        }
        #endregion

        //back key press
        public override void OnBackPressed()
        {
            CommentListItems.RemoveAll(s => s.Type == MyWallListitems.TYPE_ADD_COMMENT);
            int comCount = CommentListItems.Count;
            Intent intent = new Intent();
            intent.PutExtra("MyWallCommentCount", comCount);
            SetResult(Result.Ok, intent);
            base.OnBackPressed();
        }

        #region Parent Comment click events
        /// <summary>
        /// Same toggle as the reply version, but for a top-level comment. isParentComment is set to
        /// true so that OnReactClick updates _commentParent.
        /// </summary>
        public async void OnOpenReactPopupParentCommentClick(int position, LinearLayout linearLayout)
        {
            this.ReactSelectedPosition = position;
            isParentComment = true;
            _commentParent = (CommentParent)CommentListItems[position];
            SelectesSparkId = _commentParent.MyWallcommentData.SparkId;
            SelectedCommentId = _commentParent.MyWallcommentData.CommentId;


            if (_commentParent.MyWallcommentData.MyReactId == 0)
            {
                PopUpWindowDialog popUpWindowDialog = new PopUpWindowDialog(this, this);
                popUpWindowDialog.ShowReactPopUp(linearLayout);
            }
            else
            {
                _commentParent.MyWallcommentData.MyReactId = 0;
                _commentParent.MyWallcommentData.ReactCount--;
                _commentParent.MyWallcommentData.LstReactModel.RemoveAll(x => x.ReactedBy == SharedPreference.GetInt(this, "employeeId"));
                adapterMyWallComments.NotifyDataSetChanged();
                await ServiceCallDeleteReact();
            }
        }

        /// <summary>
        /// Expands a parent thread the first time it is tapped. It inserts every reply directly
        /// after the parent, then an input card after them. Later taps do nothing, because
        /// isShownCommentBox is already true.
        /// </summary>
        public void OnReplyParentCommentClick(int position, LinearLayout MoreReplyLinearLayout)
        {
            MoreReplyLinearLayout.Visibility = ViewStates.Gone;
            CommentParent _commentParent = (CommentParent)CommentListItems[position];

            if (!(_commentParent.isShownCommentBox))
            {
                _commentParent.MyWallcommentData.IsChildCommentShown = true;
                _commentParent.isShownCommentBox = true; //if false =visible //if true= gone

                foreach (var _commentData in _commentParent.MyWallcommentData.LstChildComments)
                {
                    CommentChild _comment = new CommentChild()
                    {
                        ChildComments = _commentData,
                        isShownCommentBox = true //default
                    };
                    // position is a local copy, so advancing it walks the insertion point down.
                    // Example: a parent at 2 with three replies puts them at 3, 4 and 5, and the
                    // card at 6, which also becomes edittextAddPosition.
                    position++;
                    CommentListItems.Insert(position, _comment);
                }

                //add comment card
                AddComment addCommentobj = new AddComment();
                addCommentobj.ParentCommentId = _commentParent.MyWallcommentData.CommentId;
                position++;
                edittextAddPosition = position; //EditText position
                CommentListItems.Insert(position, addCommentobj); // comment card
                adapterMyWallComments.NotifyDataSetChanged();
            }
        }

        /// <summary>
        /// Loads the reaction list for a top-level comment. _commentParent is updated, but
        /// isParentComment is left as it was.
        /// </summary>
        public async void OnAllReactParentClick(int position)
        {
            _commentParent = (CommentParent)CommentListItems[position];
            SelectesSparkId = _commentParent.MyWallcommentData.SparkId;
            SelectedCommentId = _commentParent.MyWallcommentData.CommentId;

            await ServiceCallGetAllReact();
        }

        /// <summary>
        /// One-tap like toggle for a top-level comment. It mirrors OnLikeParentClick's reply
        /// counterpart, except that here the list refresh happens before the delete call.
        /// </summary>
        public async void OnLikeParentClick(int position)
        {
            this.ReactSelectedPosition = position;
            isParentComment = true;
            _commentParent = (CommentParent)CommentListItems[position];
            SelectesSparkId = _commentParent.MyWallcommentData.SparkId;
            SelectedCommentId = _commentParent.MyWallcommentData.CommentId;

            if (_commentParent.MyWallcommentData.MyReactId == 0)
            {
                OnReactClick((int)ReactColor.Like);
            }
            else
            {

                _commentParent.MyWallcommentData.MyReactId = 0;
                _commentParent.MyWallcommentData.ReactCount--;
                _commentParent.MyWallcommentData.LstReactModel.RemoveAll(x => x.ReactedBy == SharedPreference.GetInt(this, "employeeId"));
                adapterMyWallComments.NotifyDataSetChanged();

                await ServiceCallDeleteReact();
            }
        }
        #endregion

        #region Add Comment EditText Events
        /// <summary>
        /// Posts a top-level comment when Done is pressed with any text. ParentCommentId 0 marks it
        /// as top-level, and ServiceCallAddMyWallComment uses the same zero test to choose where to
        /// put the result.
        /// </summary>
        private async void ParentCommentEdittext_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            if (ParentCommentEdittext.Text.Length > 0 && e.ActionId == ImeAction.Done)
            {
                KeyboardUtility.HideKeyBoard(this);

                this.AddMyWallCommentRequest = new AddMyWallCommentRequestModel
                {
                    Comment = ParentCommentEdittext.Text,
                    CommentBy = SharedPreference.GetInt(this, "employeeId"),
                    CommentDate = DateTime.UtcNow.ToString("MM/dd/yyyy HH:mm:ss", new CultureInfo("en-US")),
                    ParentCommentId = 0,
                    SparkId = sparkId,
                    SparkIds = _sparkIds
                };
                ParentCommentEdittext.Text = string.Empty;
                await ServiceCallAddMyWallComment();
            }
        }

        /// <summary>
        /// Swaps the box background once the text wraps to three or more lines, and back when it
        /// shrinks below three.
        /// </summary>
        private void ParentCommentEdittext_AfterTextChanged(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
            if (ParentCommentEdittext.Layout.LineCount >= 3)
            {
                ParentCommentEdittext.SetBackgroundResource(Resource.Drawable.rounded_cornes_greyborder_box_background);
            }
            else
            {
                ParentCommentEdittext.SetBackgroundResource(Resource.Drawable.rounded_corners_white_backgroud);
            }
        }
        #endregion

        #region API Calls
        /// <summary>
        /// Sends AddMyWallCommentRequest, and on success turns the returned comment into a new row.
        /// </summary>
        async Task ServiceCallAddMyWallComment()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this, null);

                    var response = await App.ApiCallHelper.AddMyWallCommentApiCall(
                                                    SharedPreference.GetString(this, "authorizationKey"), AddMyWallCommentRequest);

                    // Only a success with data changes the list. Unauthorized refreshes and
                    // retries, 402 or 403 sign out, and anything else shows the
                    // server message.
                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        if (response.AddCommentData != null)
                        {
                            // The author fields come from local preferences, and the reply and
                            // reaction lists start empty, so the new row renders like a loaded
                            // comment.
                            response.AddCommentData.FirstName = SharedPreference.GetString(this, "firstname");
                            response.AddCommentData.LastName = SharedPreference.GetString(this, "lastname");
                            response.AddCommentData.EmpId = SharedPreference.GetInt(this, "employeeId");
                            response.AddCommentData.CommentByImgPath = SharedPreference.GetString(this, "empImagePath");

                            response.AddCommentData.LstChildComments = new List<LstChildComment>();
                            response.AddCommentData.LstReactModel = new List<LstReactModel>();

                            if (response.AddCommentData.ParentCommentId != 0) //child comment
                            {
                                // The round trip through JSON converts the returned object to the
                                // reply model type, copying properties with matching names.
                                string convertedVal = JsonConvert.SerializeObject(response.AddCommentData);
                                LstChildComment childCommentData = JsonConvert.DeserializeObject<LstChildComment>(convertedVal);

                                CommentChild _comment = new CommentChild()
                                {
                                    ChildComments = childCommentData
                                };
                                // The reply goes at the card's index, and edittextAddPosition then
                                // moves one down. Example: with the card at 6, the reply lands at
                                // 6, the card shifts to 7, and the next reply will also go to 7.
                                CommentListItems.Insert(edittextAddPosition, _comment);
                                adapterMyWallComments.NotifyDataSetChanged();
                                edittextAddPosition++;
                            }
                            else
                            {
                                // When rows already exist, the new top-level comment is appended
                                // as the last row and the view scrolls toward it. Otherwise this
                                // is the first comment, and SetAdapter builds the list, shows it
                                // and hides the no-comments text.
                                if (CommentListItems.Count > 0) //already having CommentlstItems
                                {
                                    string convertedVal = JsonConvert.SerializeObject(response.AddCommentData);
                                    MyWallcommentData commentData = JsonConvert.DeserializeObject<MyWallcommentData>(convertedVal);

                                    CommentParent _comment = new CommentParent()
                                    {
                                        MyWallcommentData = commentData
                                    };

                                    CommentListItems.Add(_comment);

                                    adapterMyWallComments.NotifyDataSetChanged();
                                    mRecyclerViewComments.SmoothScrollToPosition(CommentListItems.Count);
                                }
                                else
                                {
                                    MyWallCommentList = new List<MyWallcommentData>();
                                    MyWallCommentList.Add(response.AddCommentData);
                                    SetAdapter();
                                }
                            }
                            CommentCount++;
                        }
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        // RefreshToken reruns this method, which rereads the same request field
                        // and so resends the same comment.
                        RefreshToken(_addMywallCommentCall);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode || response.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        new SignOut(this).ShowAlert(response.Message);
                    }
                    else
                    {
                        ToastWrapper.ShowToast(this, response.Message);
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(this, "Please check your network connection!");
                }
            }
            catch (Exception e)
            {
                ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                System.Console.WriteLine(e.Message);
            }
            finally
            {
                // Runs on every path, including the offline branch where no progress was shown.
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// Sends AddReactRequestModel. A success needs no further work, because OnReactClick
        /// already updated the row.
        /// </summary>
        async Task ServiceCallAddReact()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this, null);

                    var response = await App.ApiCallHelper.AddReactApiCall(
                                                    SharedPreference.GetString(this, "authorizationKey"), AddReactRequestModel);

                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        RefreshToken(_addReactcall);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode || response.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        new SignOut(this).ShowAlert(response.Message);
                    }
                    else
                    {
                        ToastWrapper.ShowToast(this, response.Message);
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(this, "Please check your network connection!");
                }
            }
            catch (Exception e)
            {
                ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                System.Console.WriteLine(e.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// Removes the signed-in employee's reaction on the selected comment. The row was already
        /// changed locally by the caller.
        /// </summary>
        async Task ServiceCallDeleteReact()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this, null);

                    var response = await App.ApiCallHelper.DeleteReactApiCall(
                        SharedPreference.GetString(this, "authorizationKey"), SelectesSparkId, SelectedCommentId, SharedPreference.GetInt(this, "employeeId"));

                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        RefreshToken(_deleteReactCall);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode || response.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        new SignOut(this).ShowAlert(response.Message);
                    }
                    else
                    {
                        ToastWrapper.ShowToast(this, response.Message);
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(this, "Please check your network connection!");
                }
            }
            catch (Exception e)
            {
                ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                System.Console.WriteLine(e.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// Fetches every reaction on the selected comment. An empty or missing list on success does
        /// nothing.
        /// </summary>
        async Task ServiceCallGetAllReact()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this, null);

                    var response = await App.ApiCallHelper.GetAllReactBySparkIdApiCall(
                       SharedPreference.GetString(this, "authorizationKey"), SelectesSparkId, SelectedCommentId);

                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        if (response.ReactModels != null && response.ReactModels.Count > 0)
                        {
                            AllReactData = response.ReactModels;
                            OpenBottomSheet();
                        }
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        RefreshToken(_getAllReactCall);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode || response.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        new SignOut(this).ShowAlert(response.Message);
                    }
                    else
                    {
                        ToastWrapper.ShowToast(this, response.Message);
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(this, "Please check your network connection!");
                }
            }
            catch (Exception e)
            {
                ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                System.Console.WriteLine(e.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// Shows the reactions sheet over AllReactData, using the fragment manager under the tag
        /// bottomsheetDialog.
        /// </summary>
        private void OpenBottomSheet()
        {
            var fragment = new ReactBottomSheetDialog(AllReactData);
            fragment.Show(SupportFragmentManager, "bottomsheetDialog");
        }

        /// <summary>
        /// Loads one page of top-level comments for the first spark id. A success with at least one
        /// comment appends the page and updates the "view more" counter.
        /// </summary>
        async Task ServiceCallGetMyWallCommentList()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this, null);

                    var response = await App.ApiCallHelper.GetMyWallCommentBySparkIdApiCall(SharedPreference.GetString(this, "authorizationKey"),
                                                                                            _sparkIds[0], pageNumber);

                    if (response.Status == AppConstant.SuccessStatusCode && response.MyWallcommentData.Count > 0)
                    {
                        MyWallCommentList = new List<MyWallcommentData>();
                        MyWallCommentList.AddRange(response.MyWallcommentData);
                        SetAdapter();
                        SetViewMoreCommentData(response.MyWallcommentData.Count);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        RefreshToken(_getMywallCommentCall);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode)
                    {
                        new SignOut(this).ShowAlert(response.Message);
                    }
                    else
                    {
                        TextviewNoComments.Visibility = ViewStates.Visible;
                        mRecyclerViewComments.Visibility = ViewStates.Gone;
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(this, "Please check your network connection!");
                }
            }
            catch (Exception e)
            {
                ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                System.Console.WriteLine(e.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }
        #endregion

        /// <summary>
        /// Subtracts the page size from the remaining count and shows "view more" while any remain.
        /// Example: 25 total and pages of 10 give "view 15", then "view 5", then the link is hidden
        /// once the count reaches 0 or below.
        /// </summary>
        private void SetViewMoreCommentData(int count)
        {
            ParentCommentCount = ParentCommentCount - count;

            if (ParentCommentCount > 0)
            {
                TextViewViewMoreComment.Visibility = ViewStates.Visible;
                TextViewViewMoreComment.Text = "view " + ParentCommentCount + " more comments...";
            }
            else
            {
                TextViewViewMoreComment.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Refreshes the auth token and, only if that succeeds, reruns the call named by the code.
        /// Each rerun reads the same fields as the original call, so it repeats the same request.
        /// If the refresh fails, nothing is retried.
        /// </summary>
        private async void RefreshToken(int serviceCall)
        {
            bool status = await App.RefreshAuthorityToken.RefreshToken(this);
            if (status)//if complete
            {
                switch (serviceCall)
                {
                    case _getAllReactCall: //API 3
                        await ServiceCallGetAllReact();
                        break;
                    case _getMywallCommentCall: //API4
                        await ServiceCallGetMyWallCommentList();
                        break;
                    case _addReactcall: //API 1
                        await ServiceCallAddReact();
                        break;
                    case _deleteReactCall: //API 2
                        await ServiceCallDeleteReact();
                        break;
                    case _addMywallCommentCall://API5
                        await ServiceCallAddMyWallComment();
                        break;
                }
            }
        }
    }
}
