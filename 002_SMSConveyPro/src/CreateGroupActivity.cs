/*
 * Builds the screen for creating or editing one DB_Group record, which holds a group name, a
 * sender number, a received number, a filter string and an active flag. OnCreate finds the views,
 * wires the buttons it finds and picks the mode from the "ID" intent extra. When that extra is
 * present, the fields are filled from other extras and isUpdate is set; otherwise the delete
 * controls are hidden. Numbers can be typed or picked: picker results come back through
 * OnActivityResult, keyed by request code. Saving and deleting both pass through a confirmation
 * dialog whose positive button calls SaveEvent or DeleteEvent; these write through Function and
 * then close the activity.
 */
using System;

using Android.App;
using Android.OS;
using Android.Widget;
using Android.Content;
using Android.Provider;
using Android.Graphics;
using System.IO;
using Android.Views;
using Android.Gms.Ads;
using Android.Gms.Ads.Initialization;
using Android.Database;
using Android.Net;
using Android.Text;
using Android.Telephony;
using Android.Gms.Ads.Reward;
using Android.Runtime;
using Org.Json;

namespace SMSConveyPro
{
    /// <summary>
    /// AdjustResize shrinks the window when the soft keyboard opens, so the lower edit fields and
    /// buttons stay reachable; MainLauncher false keeps this screen out of the launcher.
    /// </summary>
    [Activity(Label = "SMSConvey",
              MainLauncher = false,
              Icon = "@drawable/conveysmsicon",
              WindowSoftInputMode = Android.Views.SoftInput.AdjustResize)]
    public class CreateGroupActivity : Activity
    {
        /// <summary>
        /// OnResume resumes this view only when it is not null.
        /// </summary>
        protected AdView mAdView;

        Button phoneAddressButton;
        Button smsAddressButton;

        EditText groupName;
        EditText sendPhoneNo;
        EditText receivedPhoneNo;

        Button receivedPhoneAddressButton;
        Switch activeGroupSwitch;

        /// <summary>
        /// True only after OnCreate has parsed an "ID" extra. It chooses update over insert in
        /// SaveEvent and keeps the delete controls visible.
        /// </summary>
        Boolean isUpdate;
        /// <summary>
        /// Key of the record being edited. It stays null for a new group, and both delete paths
        /// check it before offering deletion.
        /// </summary>
        int? groupID = null;
        EditText filterString;

        Button deleteGroupButton;
        Button saveGroupButton;

        ImageButton saveGroupImageButton;
        ImageButton deleteGroupImageButton;
        ImageButton advanceImageButton;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // RequestWindowFeature has to come before SetContentView, because Android rejects
            // window features requested after the content is set.
            RequestWindowFeature(WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.CreateGroupLayout);

            activeGroupSwitch = FindViewById<Switch>(Resource.Id.ActiveGroupSwitch);
            groupName = FindViewById<EditText>(Resource.Id.GroupNameEdit);
            filterString = FindViewById<EditText>(Resource.Id.fliterListString);

            sendPhoneNo = FindViewById<EditText>(Resource.Id.SenderPhoneNoEdit);
            receivedPhoneNo = FindViewById<EditText>(Resource.Id.ReceivedPhoneNoEdit);

            phoneAddressButton = FindViewById<Button>(Resource.Id.PhoneAddressButton);
            smsAddressButton = FindViewById<Button>(Resource.Id.SMSAddressButton);

            receivedPhoneAddressButton = FindViewById<Button>(Resource.Id.ReceivedPhoneAddressButton);

            phoneAddressButton.Click += PhoneAddressButton_Click;
            smsAddressButton.Click += SmsAddressButton_Click;
            receivedPhoneAddressButton.Click += ReceivedPhoneAddressButton_Click;

            // New groups start active; in edit mode the "ISActive" extra overwrites this below.
            activeGroupSwitch.Checked = true;

            deleteGroupButton = FindViewById<Button>(Resource.Id.DeleteGroupButton);
            saveGroupButton = FindViewById<Button>(Resource.Id.SaveGroupButton);

            deleteGroupButton.Click += DeleteButton_Click;
            saveGroupButton.Click += ConfirmButton_Click;

            saveGroupImageButton = FindViewById<ImageButton>(Resource.Id.SaveGroupImageButton);
            deleteGroupImageButton = FindViewById<ImageButton>(Resource.Id.DeleteGroupImageButton);

            deleteGroupImageButton.Click += DeleteButton_Click;
            saveGroupImageButton.Click += ConfirmButton_Click;

            advanceImageButton = FindViewById<ImageButton>(Resource.Id.AdvanceImageButton);
            advanceImageButton.Click += AdvanceImageButton_Click;

            groupName.RequestFocus();

            groupID = null;

            // The caller passes the group's key as a string extra; a missing or empty value means
            // create mode.
            var id = Intent.GetStringExtra("ID");


            if (!string.IsNullOrEmpty(id))
            {
                // int.Parse turns the extra into the key, so "7" becomes 7.
                groupID = int.Parse(id);

                if (groupID != null)
                {
                    var receivedNo = Intent.GetStringExtra("ReceivedNo");
                    var sendNo = Intent.GetStringExtra("SendNo");

                    var isActive = Intent.GetStringExtra("ISActive");

                    // Only the exact string "Y" turns the switch on, and any other value such as
                    // "N" leaves it off. SaveEvent writes the same "Y"/"N" encoding back.
                    activeGroupSwitch.Checked = isActive.Equals("Y");

                    groupName.Text = Intent.GetStringExtra("GroupName");
                    filterString.Text = Intent.GetStringExtra("FilterString");

                    receivedPhoneNo.Text = receivedNo;
                    sendPhoneNo.Text = sendNo;


                    isUpdate = true;
                }

            }

            // A new group has no stored row to delete, so both delete controls are hidden.
            // Invisible, unlike Gone, still reserves their layout space.
            if (!isUpdate)
            {
                deleteGroupImageButton.Visibility = ViewStates.Invisible;
                deleteGroupButton.Visibility = ViewStates.Invisible;
            }

            // The handler is attached after the fields are prefilled, so filling receivedPhoneNo
            // above does not raise this event.
            receivedPhoneNo.TextChanged += ReceivedPhoneNo_TextChanged;

        }

        /// <summary>
        /// Menu items are matched by their visible title text, so only the exact titles "저장" and
        /// "삭제" trigger anything. The save branch repeats ConfirmButton_Click's checks and dialog,
        /// and a failed check returns false without calling the base. In every other case the base
        /// result is returned, whether or not a dialog opened.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.TitleFormatted.ToString() == "저장")
            {
                if (string.IsNullOrEmpty(groupName.Text))
                {
                    Toast.MakeText(this, "항목이름이 없습니다.", ToastLength.Long).Show();
                    return false;
                }

                if (string.IsNullOrEmpty(sendPhoneNo.Text))
                {
                    Toast.MakeText(this, "전달번호가 없습니다.", ToastLength.Long).Show();
                    return false;
                }

                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetTitle("확인");
                builder.SetMessage("저장 하시겠습니까?");
                builder.SetPositiveButton("확인", SaveEvent);
                // The cancel handler does nothing; an AlertDialog dismisses itself when either of
                // its buttons is pressed.
                builder.SetNegativeButton("취소", delegate { return; });

                Dialog dialog = builder.Create();
                dialog.Show(); 
            }    
            else if(item.TitleFormatted.ToString() == "삭제" && groupID != null)
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetTitle("확인");
                builder.SetMessage("삭제 하시겠습니까?");
                builder.SetPositiveButton("확인", DeleteEvent);
                builder.SetNegativeButton("취소", delegate { return; });

                Dialog dialog = builder.Create();
                dialog.Show();
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Dispatches on requestCode. Code 0 copies an "Address" extra into receivedPhoneNo. Code 1
        /// puts the picked contact number into sendPhoneNo. Any other code that comes with a data
        /// URI, such as 2, fills receivedPhoneNo. A null data intent changes nothing.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            if (data != null)
            {
                if (requestCode == 0)
                {
                    var address = data.GetStringExtra("Address");

                    receivedPhoneNo.Text = address;

                    // Returning here keeps a code-0 result from being treated as a contact URI
                    // below.
                    return;
                }

                var uri = data.Data;
                
                if (uri != null)
                {
                    ContentResolver cr = this.ContentResolver;
                    // No projection is passed, so the query returns every column.
                    Android.Database.ICursor cur = cr.Query(uri, null, null, null, null);

                    // Only the first row is read, which is the row the picked URI points to.
                    cur.MoveToFirst();

                    // For a phone content item, "data1" is the column that holds the number.
                    // GetColumnIndexOrThrow throws if that column is missing from the cursor.
                    String firstPhone = cur.GetString(cur.GetColumnIndexOrThrow("data1"));

                    if(requestCode == 1)
                    {
                        sendPhoneNo.Text = firstPhone;
                    }
                    else
                    {
                        receivedPhoneNo.Text = firstPhone;
                    }
                }
                
            }
        }

        protected override void OnResume()
        {
            base.OnResume();

            if (mAdView != null)
            {
                mAdView.Resume();
            }
        }

        private void ReceivedPhoneNo_TextChanged(object sender, TextChangedEventArgs e)
        {
            
        }

        private void SendPhoneNo_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        /// <summary>
        /// Opens the system picker limited to phone-type contact entries. Request code 1 sends the
        /// chosen number into sendPhoneNo in OnActivityResult.
        /// </summary>
        private void PhoneAddressButton_Click(object sender, EventArgs e)
        {
            Intent intent = new Intent(Intent.ActionGetContent);
            intent.SetType(ContactsContract.CommonDataKinds.Phone.ContentItemType);
            StartActivityForResult(intent, 1);

        }

        /// <summary>
        /// Opens SmsActivity with request code 0; its result is read for an "Address" extra, which
        /// replaces receivedPhoneNo.
        /// </summary>
        private void SmsAddressButton_Click(object sender, EventArgs e)
        {
            var intent = new Intent(this, typeof(SmsActivity));
            StartActivityForResult(intent, 0);
        }

        /// <summary>
        /// Inserts a phone-type EditText at child index 5 of ReceivedLinearLayout1, so that layout
        /// needs at least five children already. The values -1 and -2 are MATCH_PARENT for the
        /// width and WRAP_CONTENT for the height.
        /// </summary>
        private void AddAddressButton_Click(object sender, EventArgs e)
        {
            var linear = FindViewById<LinearLayout>(Resource.Id.ReceivedLinearLayout1);
            var lp = new LinearLayout.LayoutParams(-1, -2);
            EditText edit = new EditText(this);
            edit.InputType = InputTypes.ClassPhone;
            edit.LayoutParameters = lp;
            edit.Click += AddedPhoneEdit_Click;
            linear.AddView(edit, 5);
        }

        private void AddedPhoneEdit_Click(object sender, EventArgs e)
        {

        }

        private void AddedPhoneEdit_Touch(object sender, View.TouchEventArgs e)
        {

        }

        /// <summary>
        /// Same contact picker as PhoneAddressButton_Click, but request code 2 routes the result
        /// into receivedPhoneNo.
        /// </summary>
        private void ReceivedPhoneAddressButton_Click(object sender, EventArgs e)
        {
            Intent intent = new Intent(Intent.ActionGetContent);
            intent.SetType(ContactsContract.CommonDataKinds.Phone.ContentItemType);
            StartActivityForResult(intent, 2);
        }

        private void SendPhoneNo_Touch(object sender, View.TouchEventArgs e)
        {
            
        }

        /// <summary>
        /// An empty group name or sender number shows a toast and stops before the dialog. The
        /// received number and the filter string may be left empty.
        /// </summary>
        private void ConfirmButton_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(groupName.Text))
            {
                Toast.MakeText(this, "항목이름이 없습니다.", ToastLength.Long).Show();
                return;
            }

            if (string.IsNullOrEmpty(sendPhoneNo.Text))
            {
                Toast.MakeText(this, "전달번호가 없습니다.", ToastLength.Long).Show();
                return;
            }

            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetTitle("확인");
            builder.SetMessage("저장 하시겠습니까?");
            builder.SetPositiveButton("확인", SaveEvent);
            builder.SetNegativeButton("취소", delegate { return; });

            Dialog dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Runs only from a confirmation dialog. In update mode it reloads the stored row by
        /// groupID and overwrites its editable fields, so the row keeps its key for
        /// Function.UpdateData; otherwise it builds a fresh DB_Group for Function.InsertData.
        /// Finish closes the screen after either path.
        /// </summary>
        private void SaveEvent(object sender, DialogClickEventArgs args)
        {
            if (isUpdate)
            {

                DB_Group groupData = Function.GetGroupData(groupID.Value);

                groupData.GroupName = groupName.Text;
                groupData.ReceivedNo = receivedPhoneNo.Text;
                groupData.SendNo = sendPhoneNo.Text;
                groupData.ISActive = activeGroupSwitch.Checked ? "Y":"N";
                groupData.FilterString = filterString.Text;

                Function.UpdateData(groupData);
                Toast.MakeText(this, "수정 되었습니다.", ToastLength.Long).Show();

            }
            else
            {
                DB_Group groupData = new DB_Group();

                groupData.GroupName = groupName.Text;
                groupData.ReceivedNo = receivedPhoneNo.Text;
                groupData.SendNo = sendPhoneNo.Text;
                groupData.FilterString = filterString.Text;
                groupData.ISActive = activeGroupSwitch.Checked ? "Y" : "N";

                Function.InsertData(groupData);
                Toast.MakeText(this, "추가 되었습니다.", ToastLength.Long).Show();
            }

            Finish();
        }

        /// <summary>
        /// The confirmation opens only when an existing record is loaded; in create mode the click
        /// does nothing.
        /// </summary>
        private void DeleteButton_Click(object sender, EventArgs e)
        {
            if (groupID != null)
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetTitle("확인");
                builder.SetMessage("삭제 하시겠습니까?");
                builder.SetPositiveButton("확인", DeleteEvent);
                builder.SetNegativeButton("취소", delegate { return; });

                Dialog dialog = builder.Create();
                dialog.Show();
            }
            
        }

        /// <summary>
        /// Reached only through dialogs that open when groupID is set, so groupID.Value has a value
        /// here. Function.DeleteData skips keys with no matching row.
        /// </summary>
        private void DeleteEvent(object sender, DialogClickEventArgs args)
        {
            Function.DeleteData(groupID.Value);
            Toast.MakeText(this, "삭제 되었습니다.", ToastLength.Long).Show();
            Finish();
        }

        /// <summary>
        /// Uses request code 0, the same code as SmsActivity, so any result this activity returns
        /// goes through the "Address" branch of OnActivityResult.
        /// </summary>
        private void AdvanceImageButton_Click(object sender, EventArgs e)
        {
            var intent = new Intent(this, typeof(AdvanceActivity));
            StartActivityForResult(intent, 0);
        }
    }
}
