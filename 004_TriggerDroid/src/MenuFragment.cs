/*
 * Drives the side menu: the signed-in employee's name, email and photo or initials, a notification
 * badge, links to other screens, and sign-out. OnCreateView binds the views first, then wires
 * click handlers, fills the badge from shared preferences and starts loading the profile from the
 * local database. The fragment is also the Picasso callback for profile photo loads. A successful
 * load hides the initials text, and OnError changes nothing. Results from the profile and
 * notification screens come back through OnActivityResult, which can reload the photo or switch
 * the main tab.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Speech.Tts;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using ImageViews.Rounded;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Square.Picasso;
using Xamarin.Essentials;
using Android.Text;

namespace Trigger.Droid
{
    public class MenuFragment : AndroidX.Fragment.App.Fragment, ICallback
    {
        #region Variables

        View _view;
        TextView _nameTextView;
        TextView _emailTextView;
        /// <summary>
        /// Created on the first sign-out tap and reused afterwards; its title and buttons are set
        /// again on every tap.
        /// </summary>
        AndroidX.AppCompat.App.AlertDialog.Builder _alert;
        RoundedImageView _profileMenuImageView;
        TextView _profileNameMenuTextview;
        private LinearLayout _notificationLinearLayout;
        /// <summary>
        /// Hidden at bind time when the "nonManager" preference is true.
        /// </summary>
        LinearLayout _offlineSyncLinearLayout;
        /// <summary>
        /// Shows the unread count stored under "badgeCount"; UpdateBadgeCount keeps it in step with
        /// that preference.
        /// </summary>
        private TextView _badgeCountTextView;
        #endregion

        #region Override Methods
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Every later step uses fields that UIReference fills from this view, so inflation and
            // binding come first. SetEmployeeData is started without being awaited, so name and
            // photo appear after the view is returned.
            _view = inflater.Inflate(Resource.Layout.layout_menu, container, false);

            // Code for UI reference
            UIReference();

            // Code for performing UI click events
            UIClickEvents();

            // Code for get notification nos.
            UpdateBadgeCount();

            // Code for Set profile data
            SetEmployeeData();

            // Return view
            return _view;
        }
        #endregion

        #region Click Methods
        /// <summary>
        /// Handlers are added once per created view. The profile and notification screens are
        /// started for a result so OnActivityResult can react when they close; the other links just
        /// start their screen.
        /// </summary>
        private void UIClickEvents()
        {
            // Code for Sign out
            LinearLayout signOutLinearLayout = _view.FindViewById<LinearLayout>(Resource.Id.layoutSignOutMenu);
            signOutLinearLayout.Click += (sender, e) =>
            {
                SignOut();
            };

            _profileMenuImageView.Click += (sender, e) =>
            {                
                Intent intent = new Intent(Activity, typeof(ProfileActivity));
                // The request code lets OnActivityResult tell a returning profile screen apart
                // from the notification screen.
                StartActivityForResult(intent, (int)RequestCode.MenuProfilePicture);
            };
                        
            //About us
            LinearLayout aboutUsLayout = _view.FindViewById<LinearLayout>(Resource.Id.layoutAboutUsMenu);
            aboutUsLayout.Click += (sender, e) =>
            {
                Intent aboutUsIntent = new Intent(Activity, typeof(AboutUsActivity));
                StartActivity(aboutUsIntent);
            };

            _notificationLinearLayout.Click += (sender, e) =>
            {
                // The stored count is zeroed before notifications open, so OnResume hides the
                // badge when the user comes back.
                SharedPreference.SetInt(Activity, "badgeCount", 0);
                Intent notificationIntent = new Intent(Activity, typeof(NotificationActivity));
                StartActivityForResult(notificationIntent, (int)RequestCode.Notification);
            };

            //New features
            LinearLayout newFeaturesLayout = _view.FindViewById<LinearLayout>(Resource.Id.layoutNewFeaturesMenu);
            newFeaturesLayout.Click += (sender, e) =>
            {
                Intent newFeaturesIntent = new Intent(Activity, typeof(NewFeaturesActivity));
                StartActivity(newFeaturesIntent);
            };

            //Knowledge center
            LinearLayout knowledgeCenterLayout = _view.FindViewById<LinearLayout>(Resource.Id.layoutKnowledgeCenterMenu);
            knowledgeCenterLayout.Click += (sender, e) =>
            {
                Intent knowledgeCenterIntent = new Intent(Activity, typeof(KnowledgeCenterActivity));
                StartActivity(knowledgeCenterIntent);
            };

            //Resources in spanish
            LinearLayout resourceinSpanishLayout = _view.FindViewById<LinearLayout>(Resource.Id.layoutResourcesinSpanishMenu);
            resourceinSpanishLayout.Click += (sender, e) =>
            {
                Intent resourceinSpanishIntent = new Intent(Activity, typeof(ResourcesInSpanishActivity));
                StartActivity(resourceinSpanishIntent);
            };

            //Change Password
            LinearLayout changePasswordLayout = _view.FindViewById<LinearLayout>(Resource.Id.layoutChangePasswordMenu);
            changePasswordLayout.Click += (sender, e) =>
            {
                Intent changePasswordIntent = new Intent(Activity, typeof(ChangePasswordActivity));
                StartActivity(changePasswordIntent);
            };

            // Support
            LinearLayout supportLayout = _view.FindViewById<LinearLayout>(Resource.Id.layoutSupportMenu);
            supportLayout.Click += (sender, e) =>
            {
                Intent supportIntent = new Intent(Activity, typeof(ContactSupportActivity));
                StartActivity(supportIntent);
            };

            //Offline Sync
            _offlineSyncLinearLayout.Click += (sender, e) =>
            {
                Intent offlineSyncIntent = new Intent(Activity, typeof(OfflineSyncActivity));
                StartActivity(offlineSyncIntent);
            };
        }
        #endregion

        #region Methods
        /// <summary>
        /// Refreshes the badge whenever the menu returns to view, so a count changed while away, or
        /// zeroed by opening notifications, is shown.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();

            // Code for get notification nos.
            UpdateBadgeCount();
        }

        /// <summary>
        /// Asks for confirmation: only Yes calls the sign-out service, and No just closes the
        /// dialog. Show is posted to the UI thread because dialogs must be shown there.
        /// </summary>
        void SignOut()
        {
            if (_alert == null)
            {
                _alert = new AndroidX.AppCompat.App.AlertDialog.Builder(Activity, Resource.Style.MyDialogTheme);
            }

            _alert.SetTitle("Are you sure you want to sign out?");

            _alert.SetPositiveButton("Yes", (senderAlert, args) =>
            {
                new SignOut(Activity).ServiceCallSignOut();
            });

            _alert.SetNegativeButton("No", (senderAlert, args) =>
            {

            });

            Activity.RunOnUiThread(() => {
                _alert.Show();
            });
        }

        void UIReference()
        {
            // Code for UI reference of name textview
            _nameTextView = _view.FindViewById<TextView>(Resource.Id.menuNameTextview);

            // Code for UI reference of email textview
            _emailTextView = _view.FindViewById<TextView>(Resource.Id.menuEmailTextview);

            // Code for UI reference of the profile image view
            _profileMenuImageView = _view.FindViewById<RoundedImageView>(Resource.Id.menuProfileImageView);

            //Code for UI Reference of the team name text view
            _profileNameMenuTextview = _view.FindViewById<TextView>(Resource.Id.profileNameMenuTextview);

            // Code for UI reference of the notification linear layout
            _notificationLinearLayout = _view.FindViewById<LinearLayout>(Resource.Id.notificationLinearLayout);

            // Code for UI reference of the offline sync linear layout
            _offlineSyncLinearLayout = _view.FindViewById<LinearLayout>(Resource.Id.offlineSyncLinearLayout);

            // The preference is read only while binding, so a later change needs the view rebuilt
            // to show or hide offline sync.
            if (SharedPreference.GetBoolean(Activity, "nonManager"))
                _offlineSyncLinearLayout.Visibility = ViewStates.Gone;

            _badgeCountTextView = _view.FindViewById<TextView>(Resource.Id.badgeCount);
        }

        // Code for ICallBack
        public void OnError()
        {

        }

        // Code for ICallBack
        public void OnSuccess()
        {
            // Picasso calls this after the profile photo loads into the image view, so the
            // initials text gives way to the photo.
            _profileNameMenuTextview.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// A nonzero stored count shows the badge with that number; 0, including when the key was
        /// never set, hides it.
        /// </summary>
        public void UpdateBadgeCount()
        {
            if (SharedPreference.GetInt(Activity, "badgeCount") != 0)
            {
                _badgeCountTextView.Visibility = ViewStates.Visible;
                _badgeCountTextView.Text = SharedPreference.GetInt(Activity, "badgeCount").ToString();
            }
            else
            {
                _badgeCountTextView.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Calls the base first. A profile result with an image path reloads the photo and returns
        /// early. An OK result from notifications selects the Track tab, which needs the host
        /// activity to be MainActivity.
        /// </summary>
        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            
            // Only the profile screen's OK result (request 111) can carry a new image path.
            if(requestCode == (int)RequestCode.MenuProfilePicture && resultCode == (int)Result.Ok)
            {                
                if (data != null && !string.IsNullOrEmpty(data.Extras.GetString("ImagePath")))
                {
                    // The new photo gets the same 300 by 300 center crop as the first load, and
                    // this fragment is again the callback, so the initials hide on success.
                    Picasso.With(Activity).Load(data.Extras.GetString("ImagePath")).Resize(300, 300).CenterCrop().Into(_profileMenuImageView, this);
                    return;
                }
            }

            if (requestCode == (int)RequestCode.Notification && resultCode == (int) Result.Ok)
            {
                ((MainActivity)Activity).MainTabLayout.GetTabAt((int)MainActivity.Tabs.Track).Select();
            }
        }

        /// <summary>
        /// Loads the profile for the employee ID stored in shared preferences; the text fields fill
        /// in once the database call completes.
        /// </summary>
        private async System.Threading.Tasks.Task SetEmployeeData()
        {
            var profileData = await App.Database.GetProfileDataAsync(SharedPreference.GetInt(Activity, "employeeId"));

            // Code to set profile data
            _nameTextView.Text = profileData.firstName + " " + profileData.lastName;
            _emailTextView.Text = profileData.email;

            // An empty first or last name adds no letter. Example: "Ann Lee" becomes "AL".
            _profileNameMenuTextview.Text = NameUtility.Initials(profileData.firstName, profileData.lastName);

            // With no image path the initials stand in for a photo; otherwise the photo is loaded
            // and OnSuccess hides the initials.
            if (string.IsNullOrEmpty(profileData.empImgPath))
            {
                _profileNameMenuTextview.Visibility = ViewStates.Visible;
            }
            else
            {
                Picasso.With(Activity).Load(profileData.empImgPath).Resize(300, 300).CenterCrop().Into(_profileMenuImageView, this);
            }
        }
        #endregion
    }
}
