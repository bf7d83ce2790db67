/*
 * Lets the user change their password: the current password, the new password and a confirmation
 * are checked on the device and then sent to the server. OnCreate sets up the toolbar, the fields
 * and the click handlers. Submit runs Validation, which builds mModelChangePassword from the
 * fields. Only when Validation returns null does ServiceCallChangePassword send that model,
 * together with the stored user id and authorization key. On success the code records an analytics
 * user property and routes to login; an unauthorized status refreshes the token and resends the
 * same model.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Google.Android.Material.Button;

namespace Trigger.Droid
{
    [Activity(Label = nameof(ChangePasswordActivity), MainLauncher = (false), Theme = "@style/MyTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ChangePasswordActivity : BaseActivity, View.IOnClickListener
    {
        private EditText mEditTextCurrentPassword;
        private EditText mEditTextNewPassword;
        private EditText mEditTextConfirmNewPassword;

        /// <summary>
        /// Rebuilt by Validation on every submit and read later by ServiceCallChangePassword, so
        /// Validation must run before any request; the user id is added just before sending.
        /// </summary>
        private ModelChangePassword mModelChangePassword;

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Create your view here
            SetContentView(Resource.Layout.ChangePassword);
            Window.SetBackgroundDrawableResource(Resource.Drawable.BG);
            // Keeps the soft keyboard closed when the screen opens, until the user taps a field.
            Window.SetSoftInputMode(SoftInput.StateAlwaysHidden);


            // Every lookup in these calls depends on SetContentView having run first.
            UIReferenceToolBar();
            UIReference();
            UIClickEvents();
        }

        private void UIReference()
        {
            mEditTextCurrentPassword = FindViewById<EditText>(Resource.Id.mEditTextCurrentPassword);
            mEditTextNewPassword = FindViewById<EditText>(Resource.Id.mEditTextNewPassword);
            mEditTextConfirmNewPassword = FindViewById<EditText>(Resource.Id.mEditTextConfirmNewPassword);

            // All three fields get the same two filters; the length filter caps each at 15
            // characters, so a 20-character paste keeps only its first 15.
            mEditTextCurrentPassword.SetFilters(new Android.Text.IInputFilter[] { new InputFilterSpace(), new Android.Text.InputFilterLengthFilter(15) });
            mEditTextNewPassword.SetFilters(new Android.Text.IInputFilter[] { new InputFilterSpace(), new Android.Text.InputFilterLengthFilter(15) });
            mEditTextConfirmNewPassword.SetFilters(new Android.Text.IInputFilter[] { new InputFilterSpace(), new Android.Text.InputFilterLengthFilter(15) });
        }

        private void UIClickEvents()
        {
            FindViewById<TextView>(Resource.Id.mTextViewCancel).Click += (a, c) =>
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

                    await ServiceCallChangePassword();
                }
                else
                {
                    ToastWrapper.ShowToast(this, validationMassage);
                }
            };
        }

        private string Validation()
        {
            // Built fresh on each submit, so a resend after a failure carries the latest field
            // text; the confirmation is passed only to the validator, never stored in the model.
            mModelChangePassword = new ModelChangePassword
            {
                OldPassword = mEditTextCurrentPassword.Text,
                NewPassword = mEditTextNewPassword.Text
            };

            return ValidationChangePassword.Validate(
                mModelChangePassword,
                mEditTextConfirmNewPassword.Text
                );
        }

        private void UIReferenceToolBar()
        {

            var mToolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.mToolbar);
            SetSupportActionBar(mToolbar);
            var mRelativeLayoutToolbarMain = mToolbar.FindViewById<RelativeLayout>(Resource.Id.mRelativeLayoutToolbarMain);
            // Hides the toolbar's custom layout, and the title is turned off below, so only the
            // navigation icon remains.
            mRelativeLayoutToolbarMain.Visibility = ViewStates.Gone;
            SupportActionBar.SetDisplayShowTitleEnabled(false);
            // The activity is the navigation listener, so toolbar back taps arrive at OnClick.
            mToolbar.SetNavigationOnClickListener(this);
            SupportActionBar.SetHomeAsUpIndicator(null);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.toolbarBackIcon);
        }


        /// <summary>
        /// Registered only for the toolbar navigation icon, and behaves like the hardware back
        /// button.
        /// </summary>
        public void OnClick(View v)
        {
            OnBackPressed();
        }


        private async Task ServiceCallChangePassword()
        {
            try
            {
                // Without a connection no request is made and no progress indicator appears.
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);

                    // The user id is read from shared preferences at send time, not in Validation.
                    mModelChangePassword.UserId = SharedPreference.GetInt(this, "userId");

                    var response = await App.ApiCallHelper.ChangePasswordApiCall(SharedPreference.GetString(this, "authorizationKey"),
                      mModelChangePassword);

                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        ToastWrapper.ShowToast(this, response.Message);
                        await AnalyticsChangePassword();
                        await LoginRoute.GoToLogin(this);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        // Not awaited; if the refresh succeeds it calls this method again with the
                        // same mModelChangePassword.
                        RefreshToken();
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode)
                    {
                        new SignOut(this).ShowAlert(response.Message);
                    }
                    else
                    {
                        // Any status other than the three handled codes shows the server's message
                        // and hides the progress indicator.
                        ToastWrapper.ShowToast(this, response.Message);
                        Progress.Dismiss();
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(this, "Please check your network connection!");
                }
            }
            catch (Exception e)
            {
                // Any exception from the request, the analytics step or the navigation ends up
                // here, where it hides the progress indicator and shows a generic message; the
                // exception text goes only to the console.
                Progress.Dismiss();
                ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                System.Console.WriteLine(e.Message);
            }

        }

        private async Task AnalyticsChangePassword()
        {
            // Looks up the profile by the stored employee id, then stores first and last name
            // joined by a space as the change_password user property.
            var profileData = await App.Database.GetProfileDataAsync(SharedPreference.GetInt(this, "employeeId"));
            var firebaseAnalytics = App.FirebaseAnalytics;
            firebaseAnalytics.SetUserProperty("change_password", string.Format("{0} {1}", profileData.firstName, profileData.lastName));
        }

        /// <summary>
        /// Declared async void so the status branch can start it without awaiting.
        /// </summary>
        private async void RefreshToken()
        {
            if (await App.RefreshAuthorityToken.RefreshToken(this))
            {
                await ServiceCallChangePassword();
            }
        }
    }
}
