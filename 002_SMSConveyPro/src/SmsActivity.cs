/*
 * Reads the inbox through the SMS content provider and collects each sender address once, newest
 * first. It shows them in a list and returns the tapped one to the caller as the Address extra
 * with Result.Ok.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.OS;
using Android.Widget;
using Android.Content;
using Android.Database;

namespace SMSConveyPro
{
    /// <summary>
    /// Lists the senders of the received SMS, newest first and each once, and returns the one
    /// chosen as the "Address" extra.
    /// </summary>
    [Activity(Label = "SMSConvey",
              MainLauncher = false,
              Icon = "@drawable/conveysmsicon")]
    public class SmsActivity : Activity
    {
        ListView smsListView;

        List<string> addresses = new List<string>();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.SmsList);

            smsListView = FindViewById<ListView>(Resource.Id.smsListView);

            // Only the address column is fetched, sorted by date descending, so the first
            // occurrence of each sender belongs to its newest message.
            ICursor cur = ContentResolver.Query(Android.Net.Uri.Parse("content://sms/inbox"), new string[] { "address" }, null, null, "date DESC");

            if (cur != null)
            {
                while (cur.MoveToNext())
                {
                    var address = cur.GetString(cur.GetColumnIndexOrThrow("address"));

                    // List.Contains scans the list, and only the first, newest entry for each
                    // sender is kept.
                    if (!addresses.Contains(address))
                        addresses.Add(address);
                }

                cur.Close();
            }

            smsListView.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1, addresses);
            smsListView.ItemClick += SmsListView_ItemClick;
        }

        private void SmsListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            var data = new Intent();
            // e.Position indexes addresses directly because the adapter was built on the same
            // list.
            data.PutExtra("Address", addresses[e.Position]);

            SetResult(Result.Ok, data);
            Finish();
        }
    }
}
