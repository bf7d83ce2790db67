/*
 * Sends a subject and a message to support, together with the signed-in user's name and email.
 * OnCreate sets up the toolbar, the fields and the handlers, then starts GetProfileData. That
 * method loads the name and email from the local database into fields that Validation later copies
 * into the request model. When validation returns null, ServiceCallContactSupport posts the model
 * with the stored authorization key and closes the screen on success. An unauthorized status
 * refreshes the token and resends, and the finally block always hides the progress indicator.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Google.Android.Material.Button;

namespace Trigger.Droid
{
    [Activity(Label = nameof(ContactSupportActivity), MainLauncher = (false), Theme = "@style/MyTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ContactSupportActivity : BaseActivity
    {
        private ImageView _backArrowImageView;
        private EditText _subjectEditText;
        private EditText _messageEditText;

        /// <summary>
        /// Rebuilt by Validation on every submit; both the first request and any resend after a
        /// token refresh send this instance.
        /// </summary>
        private ModelContactSupportRequest _contactSupportRequestModel;

        /// <summary>
        /// Filled by GetProfileData once the database lookup finishes; before that both are null,
        /// and Validation would copy nulls into the request.
        /// </summary>
        private string _fullName;
        private string _email;

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Create your view here
            SetContentView(Resource.Layout.ContactSupportView);
            Window.SetSoftInputMode(SoftInput.StateAlwaysHidden);


            UIReferenceToolBar();
            UIReference();
            UIClickEvents();
            // Not awaited, so OnCreate returns before the profile data has loaded.
            GetProfileData();
        }

        private async void GetProfileData()
        {
            var profileData = await App.Database.GetProfileDataAsync(SharedPreference.GetInt(this, "employeeId"));
            // First and last name are joined by a single space, so "Ann" and "Lee" give "Ann Lee".
            _fullName = profileData.firstName + " " + profileData.lastName;
            _email = profileData.email;
        }

        private void UIReference()
        {
            _subjectEditText = FindViewById<EditText>(Resource.Id.mEditTextSubject);
            _subjectEditText.AfterTextChanged += MEditTextSubject_AfterTextChanged;

            _messageEditText = FindViewById<EditText>(Resource.Id.mEditTextMessage);
            _messageEditText.AfterTextChanged += MEditTextMessage_AfterTextChanged;
        }
        private void MEditTextSubject_AfterTextChanged(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
            // A leading space clears the whole field, so typing " " into an empty field leaves it
            // empty. The cleared text does not start with a space, so the handler that fires again
            // on the change does not loop.
            if (_subjectEditText.Text.ToString().StartsWith(" "))
            {
                _subjectEditText.Text = string.Empty;
            }
        }
        private void MEditTextMessage_AfterTextChanged(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
            if (_messageEditText.Text.ToString().StartsWith(" "))
            {
                _messageEditText.Text = string.Empty;
            }
        }

        private void UIReferenceToolBar()
        {
            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.mToolbar);
            SetSupportActionBar(toolbar);
            // This toolbar layout stays visible and is restyled: a white background and black
            // title text showing the contact support string.
            var mRelativeLayoutToolbarMain = FindViewById<RelativeLayout>(Resource.Id.mRelativeLayoutToolbarMain);
            mRelativeLayoutToolbarMain.SetBackgroundColor(Colors.GetColor(this, Resource.Color.white));
            var mTextViewToolbar = FindViewById<TextView>(Resource.Id.mTextViewToolbar);
            mTextViewToolbar.SetTextColor(Colors.GetColor(this, Resource.Color.black));
            mTextViewToolbar.Text = GetString(Resource.String.contact_support);
            // This image acts as the back button, and UIClickEvents attaches its click handler, so
            // this method must run first.
            _backArrowImageView = FindViewById<ImageView>(Resource.Id.mImageViewToolbarLeftSide);
        }

        private void UIClickEvents()
        {
            _backArrowImageView.Click += (a, c) =>
            {
                OnBackPressed();
            };


            FindViewById<MaterialButton>(Resource.Id.mButtonSubmit).Click += async (a, c) =>
            {
                // A null result means the input passed; any other string is the message to show.
                var validationMassage = Validation();
                if (validationMassage == null)
                {
                    KeyboardUtility.HideKeyBoard(this);
                    await ServiceCallContactSupport();
                }
                else
                {
                    ToastWrapper.ShowToast(this, validationMassage);
                }
            };
        }
        private String Validation()
        {
            // Combines the loaded profile values with the raw text of the subject and message
            // fields.
            _contactSupportRequestModel = new ModelContactSupportRequest
            {
                FullName = _fullName,
                Email = _email,
                Subject = _subjectEditText.Text,
                Comments = _messageEditText.Text
            };

            return ValidationContactSupport.Validate(
                _contactSupportRequestModel
                );
        }


        private async System.Threading.Tasks.Task ServiceCallContactSupport()
        {
            try
            {
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);


                    var response = await App.ApiCallHelper.ContactSupportApiCall(SharedPreference.GetString(this, "authorizationKey"),
                       _contactSupportRequestModel);

                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        ToastWrapper.ShowToast(this, response.Message);
                        // Success shows the server's message and closes the screen.
                        Finish();
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        // Not awaited; the finally block hides the progress indicator, and a
                        // successful refresh then runs this method again, which shows it anew.
                        RefreshToken();
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode)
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
                // Any exception gives a generic message, and its text goes only to the console.
                ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                System.Console.WriteLine(e.Message);
            }
            finally
            {
                // Runs on every path, including the no-network path where the indicator was never
                // shown.
                Progress.Dismiss();
            }

        }

        /// <summary>
        /// Resends once for each successful refresh; when the refresh fails, nothing further
        /// happens here.
        /// </summary>
        private async void RefreshToken()
        {
            if (await App.RefreshAuthorityToken.RefreshToken(this))
            {
                await ServiceCallContactSupport();
            }
        }
    }
}
