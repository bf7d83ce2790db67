using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.OS;
using Android.Widget;
using Android.Content;
using SMSConveyPro.Constants;

namespace SMSConveyPro
{
    /// <summary>
    /// Rule list. Creates the database on the first start, lists the rules and opens
    /// CreateGroupActivity to add one or, with the rule's values as extras, to edit one.
    /// </summary>
    [Activity(Label = "SMSConvey",
              MainLauncher = true,
              Icon = "@drawable/conveysmsicon")]
    public class MainActivity : Activity
    {
        public ImageButton googlePlayButton;

        ListView mainGroupListView;
        Button addGroupButton;
        Switch noticeSwitch;

        List<DB_Group> groups = new List<DB_Group>();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Main);

            if (Function.ReadData(this, "ISCreateDB") != "Y")
            {
                Function.CreateDataBase(this);
                Function.CreateTable("DB_Group");
            }

            mainGroupListView = FindViewById<ListView>(Resource.Id.mainGroupListView);
            addGroupButton = FindViewById<Button>(Resource.Id.addGroupButton);
            googlePlayButton = FindViewById<ImageButton>(Resource.Id.googlePlayButton);
            noticeSwitch = FindViewById<Switch>(Resource.Id.noticeSwitch);

            mainGroupListView.ItemClick += MainGroupListView_ItemClick;
            addGroupButton.Click += AddGroupButton_Click;
            googlePlayButton.Click += GooglePlayButton_Click;
            noticeSwitch.CheckedChange += NoticeSwitch_CheckedChange;
        }

        /// <summary>
        /// Reloads the list, so a rule saved or deleted on the edit screen shows on return.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();

            groups = Function.GetGroupData(Constant.DBPath) ?? new List<DB_Group>();
            mainGroupListView.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1, groups.Select(g => g.GroupName).ToList());
        }

        private void AddGroupButton_Click(object sender, EventArgs e)
        {
            StartActivity(new Intent(this, typeof(CreateGroupActivity)));
        }

        /// <summary>
        /// Passes every value CreateGroupActivity reads in edit mode; the ID goes as a string.
        /// </summary>
        private void MainGroupListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            DB_Group group = groups[e.Position];

            var intent = new Intent(this, typeof(CreateGroupActivity));
            intent.PutExtra("ID", group.ID.ToString());
            intent.PutExtra("GroupName", group.GroupName);
            intent.PutExtra("ReceivedNo", group.ReceivedNo);
            intent.PutExtra("SendNo", group.SendNo);
            intent.PutExtra("ISActive", group.ISActive);
            intent.PutExtra("FilterString", group.FilterString);
            StartActivity(intent);
        }

        private void GooglePlayButton_Click(object sender, EventArgs e)
        {
            new Function.JsoupServerCall(this).Execute();
        }

        private void NoticeSwitch_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            Function.SendNotification(this, typeof(MainActivity), e.IsChecked);
        }
    }
}
