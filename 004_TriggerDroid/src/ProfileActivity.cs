/*
 * Loads the employee's profile into the form and the local database, and shows the stored copy
 * instead when offline. It also fills, once, the country table the code picker reads. Each action
 * (save, picture, SMS code send and verify, SMS opt-in, theme) is a ServiceCall method. Each one
 * checks connectivity, shows progress, sends one request and branches on the status: success
 * updates the form, _profileData and storage; 401 refreshes the token and reruns the same method;
 * 402 and 403 show the sign-out alert; any other status shows the server's message. _profileData
 * is the shared state: Validation writes the edited fields into it and most actions read it, so a
 * profile must be loaded before they run.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using Google.Android.Material.Button;
using Square.Picasso;

namespace Trigger.Droid
{
    /// <summary>
    /// The signed-in user's profile: work address and phone (validated by ValidationProfile),
    /// picture, SMS notifications with phone verification, and the dark theme. A new picture is
    /// handed back to the menu as the "ImagePath" extra; FragmentDialogCountryCode hands back the
    /// picked country code.
    /// </summary>
    [Activity(Label = nameof(ProfileActivity), MainLauncher = (false), Theme = "@style/MyTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ProfileActivity : BaseActivity
    {
        /// <summary>
        /// Signature shared by every retryable service call, so RefreshToken can run any of them
        /// again without arguments; their inputs live in fields.
        /// </summary>
        public delegate Task ServiceCall();

        /// <summary>
        /// Sent with the picker intent; OnActivityResult ignores results that carry any other
        /// request code.
        /// </summary>
        private const int PickImageRequestCode = 333;

        private ImageView _backArrowImageView;
        private ImageView _profileImageView;
        private TextView _profileNameTextView;
        private EditText _employeeIdEditText;
        private EditText _emailEditText;
        private EditText _cityEditText;
        private EditText _stateEditText;
        private EditText _zipCodeEditText;
        private EditText _phoneNumberEditText;
        private TextView _countryCodeTextView;
        private SwitchCompat _smsNotificationSwitch;
        private LinearLayout _codeLinearLayout;
        private EditText _codeEditText;
        private SwitchCompat _themeSwitch;

        /// <summary>
        /// Stays null until a profile is loaded, either from the server or from storage. The save
        /// button checks for null; the SMS, picture, notification and verification paths use the
        /// field without that check, so they rely on a loaded profile.
        /// </summary>
        private ProfileData _profileData;
        /// <summary>
        /// Built in OnActivityResult and kept in a field so that RefreshToken can rerun
        /// ServiceCallChangeProfilePicture with the same picture.
        /// </summary>
        private ModelChangeProfilePicture _changeProfilePictureModel;

        /// <summary>
        /// The views and handlers are set up before the first await. The country-code call starts
        /// only after the profile call has fully finished, including any rerun after a refresh.
        /// </summary>
        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_profile);
            // Keeps the keyboard closed when the screen opens, even though the form starts with
            // edit fields.
            Window.SetSoftInputMode(SoftInput.StateAlwaysHidden);

            UIReferenceToolBar();
            UIReference();
            UIClickEvents();

            await ServiceCallGetProfile();
            await ServiceCallGetCountryCode();
        }

        private void UIReferenceToolBar()
        {
            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.mToolbar);
            SetSupportActionBar(toolbar);
            _backArrowImageView = FindViewById<ImageView>(Resource.Id.mImageViewToolbarLeftSide);
        }

        private void UIReference()
        {
            _profileImageView = FindViewById<ImageView>(Resource.Id.imageViewProfile);
            _profileNameTextView = FindViewById<TextView>(Resource.Id.textViewProfileName);
            _employeeIdEditText = FindViewById<EditText>(Resource.Id.editTextEmployeeID);
            _emailEditText = FindViewById<EditText>(Resource.Id.editTextEmail);
            _cityEditText = FindViewById<EditText>(Resource.Id.editTextCity);
            _stateEditText = FindViewById<EditText>(Resource.Id.editTextState);
            _zipCodeEditText = FindViewById<EditText>(Resource.Id.editTextZipCode);
            _phoneNumberEditText = FindViewById<EditText>(Resource.Id.editTextPhoneNumber);
            _countryCodeTextView = FindViewById<TextView>(Resource.Id.textViewCode);
            _smsNotificationSwitch = FindViewById<SwitchCompat>(Resource.Id.switchSMSNotification);
            _codeLinearLayout = FindViewById<LinearLayout>(Resource.Id.linearLayoutCode);
            _codeEditText = FindViewById<EditText>(Resource.Id.editTextCode);
            _themeSwitch = FindViewById<SwitchCompat>(Resource.Id.switchCompatThemes);
            // The theme switch starts from the locally stored "DarkMode" value, not from the
            // server's profile.
            _themeSwitch.Checked = SharedPreference.GetBoolean(this, "DarkMode");
        }

        /// <summary>
        /// The switches react to Click, not CheckedChange, so filling them from the profile does
        /// not send anything.
        /// </summary>
        private void UIClickEvents()
        {
            _backArrowImageView.Click += (s, e) => OnBackPressed();

            _countryCodeTextView.Click += (s, e) =>
            {
                // The picked code comes back through SetCountryCode.
                new FragmentDialogCountryCode().Show(SupportFragmentManager, nameof(FragmentDialogCountryCode));
            };

            FindViewById<TextView>(Resource.Id.textViewChoosePicture).Click += (s, e) =>
            {
                Intent intent = new Intent(Intent.ActionGetContent);
                intent.SetType("image/*");
                StartActivityForResult(Intent.CreateChooser(intent, "Select Picture"), PickImageRequestCode);
            };

            FindViewById<MaterialButton>(Resource.Id.buttonSave).Click += async (s, e) =>
            {
                // With no profile loaded there is nothing to validate or send, so the tap does
                // nothing.
                if (_profileData == null)
                {
                    return;
                }
                // Validation copies the trimmed fields into _profileData before it checks them, so
                // those values are what gets sent. A null return means the data is valid; any
                // other value is the message to show, and the copied values stay in _profileData
                // even then.
                var validationMessage = Validation();
                if (validationMessage == null)
                {
                    KeyboardUtility.HideKeyBoard(this);
                    await ServiceCallUpdateProfile();
                }
                else
                {
                    ToastWrapper.ShowToast(this, validationMessage);
                }
            };

            _smsNotificationSwitch.Click += async (s, e) =>
            {
                // Opting in needs a verified phone: a code is sent first and the switch is set
                // again once the code is verified.
                if (_smsNotificationSwitch.Checked && !_profileData.phoneConfirmed)
                {
                    // Click fires after the switch has toggled, so Checked already shows the new
                    // state here; resetting it in code does not raise Click again.
                    _smsNotificationSwitch.Checked = false;
                    await ServiceCallGetSms();
                }
                else
                {
                    // Switching off, or switching on with a confirmed phone, sends the new state
                    // directly.
                    await ServiceCallSmsNotification();
                }
            };

            FindViewById<MaterialButton>(Resource.Id.buttonVerify).Click += async (s, e) =>
            {
                KeyboardUtility.HideKeyBoard(this);
                // Verification uses the number as it is in the fields now, together with the typed
                // code.
                await ServiceCallSmsVerification();
            };

            FindViewById<TextView>(Resource.Id.textViewResendSms).Click += async (s, e) =>
            {
                // A resend builds a fresh request, so a changed number or country code receives
                // the new code.
                await ServiceCallGetSms();
            };

            _themeSwitch.Click += async (s, e) =>
            {
                // Checked already holds the new value, and ServiceCallUpdateTheme captures it
                // before its first await.
                await ServiceCallUpdateTheme();
            };
        }

        /// <summary>
        /// Called by FragmentDialogCountryCode with the code of the picked country.
        /// </summary>
        public void SetCountryCode(string countryCode)
        {
            // Only the label changes; the code reaches the server when SmsVerificationRequest
            // prefixes it to the phone number.
            _countryCodeTextView.Text = countryCode;
        }

        private void SetProfileData(ProfileData profileData)
        {
            // Replaces the shared profile object, so later edits and calls work on this instance.
            _profileData = profileData;
            _profileNameTextView.Text = profileData.firstName + " " + profileData.lastName;
            _employeeIdEditText.Text = profileData.employeeId;
            _emailEditText.Text = profileData.email;
            _cityEditText.Text = profileData.workCity;
            _stateEditText.Text = profileData.workState;
            _zipCodeEditText.Text = profileData.workZipcode;
            _phoneNumberEditText.Text = profileData.phoneNumber;
            _smsNotificationSwitch.Checked = profileData.optForSms;
            // Without an image path the image view keeps whatever it was showing before.
            if (!string.IsNullOrEmpty(profileData.empImgPath))
            {
                // Picasso loads the image from the path, scales it to 300 by 300 pixels with a
                // center crop, and puts it into the view.
                Picasso.With(this).Load(profileData.empImgPath).Resize(300, 300).CenterCrop().Into(_profileImageView);
            }
        }

        /// <summary>
        /// The profile as the server returned it replaces the stored one, which the menu and the
        /// other screens read.
        /// </summary>
        private async Task StoreProfileData(ProfileData profileData)
        {
            // An upsert keyed by empId: the profile is inserted when no row exists for that id and
            // updated otherwise.
            if (await App.Database.GetProfileDataAsync(profileData.empId) == null)
            {
                await App.Database.InsertAsync(profileData);
            }
            else
            {
                await App.Database.UpdateAsync(profileData);
            }
            // The name parts and picture path are written to shared preferences as well as the
            // table.
            SharedPreference.SetString(this, "firstname", profileData.firstName);
            SharedPreference.SetString(this, "lastname", profileData.lastName);
            SharedPreference.SetString(this, "empImagePath", profileData.empImgPath);
        }

        private string Validation()
        {
            // Trimming means " 12345 " is saved and sent as "12345". updatedBy is taken from the
            // stored "userId".
            _profileData.workCity = _cityEditText.Text.Trim();
            _profileData.workState = _stateEditText.Text.Trim();
            _profileData.workZipcode = _zipCodeEditText.Text.Trim();
            _profileData.phoneNumber = _phoneNumberEditText.Text.Trim();
            _profileData.updatedBy = SharedPreference.GetInt(this, "userId");
            return ValidationProfile.Validate(_profileData);
        }

        protected override async void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // A cancelled pick, another request code or an intent without data is ignored.
            if (requestCode == PickImageRequestCode && resultCode == Result.Ok && data?.Data != null)
            {
                // The picked image is read through its content URI and sent as Base64 text,
                // together with the employee, company and user ids from preferences.
                _changeProfilePictureModel = new ModelChangeProfilePicture
                {
                    Empid = SharedPreference.GetInt(this, "employeeId"),
                    CompanyId = SharedPreference.GetInt(this, "companyId"),
                    EmpImage = FileUtility.ConvertUriToBase64String(this, data.Data),
                    UpdatedBy = SharedPreference.GetInt(this, "userId")
                };
                await ServiceCallChangeProfilePicture();
            }
        }

        private async Task ServiceCallGetProfile()
        {
            try
            {
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);
                    // The key and employeeId are read from preferences on every call, so a rerun
                    // after a refresh uses the new key.
                    var response = await App.ApiCallHelper.GetProfileApiCall(SharedPreference.GetString(this, "authorizationKey"), SharedPreference.GetInt(this, "employeeId"));
                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        // The form is filled first, and then the same object is stored.
                        SetProfileData(response.ProfileData);
                        await StoreProfileData(response.ProfileData);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        // RefreshToken reruns this method after a successful refresh; if the
                        // refresh fails, the form is left as it was.
                        await RefreshToken(ServiceCallGetProfile);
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
                    // Off-line the stored profile is shown instead.
                    var profileData = await App.Database.GetProfileDataAsync(SharedPreference.GetInt(this, "employeeId"));
                    // With no stored row while offline, the form stays empty and _profileData
                    // stays null, so the save button does nothing.
                    if (profileData != null)
                    {
                        SetProfileData(profileData);
                    }
                    // The network message is shown even when the stored profile was displayed.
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
        /// Fills the local country table the picker reads, once; the list comes as nested name,
        /// dialling code (root + first suffix) and flag objects.
        /// </summary>
        private async Task ServiceCallGetCountryCode()
        {
            try
            {
                // The list is fetched only while online and while the table is empty, so once any
                // rows are stored it is never requested again. A failure leaves the table empty
                // and is only written to the console, with no progress indicator or message.
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected && (await App.Database.GetAllRecord<ModelCountryCodeResponse>()).Count == 0)
                {
                    var countryCodeList = await App.ApiCallHelper.GetCountryCodeApiCall();
                    // Entries without a name or root code are dropped, and duplicate names keep
                    // their first entry. For example, root "+4" with the single suffix "5" gives
                    // "+45"; with no suffixes or with several, the code is just "+4".
                    var countryCodes = countryCodeList.Where(c => c.CountryName != null && c.CountryCode?.Root != null)
                        .GroupBy(c => c.CountryName.Name).Select(g => g.First())
                        .Select(c => new ModelCountryCodeResponse
                        {
                            Name = c.CountryName.Name,
                            Code = c.CountryCode.Root + (c.CountryCode.Suffixes?.Count == 1 ? c.CountryCode.Suffixes[0] : string.Empty),
                            Flag = c.CountryFlag?.Png
                        }).ToList();
                    await App.Database.InsertAllAsync(countryCodes);
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
            }
        }

        private async Task ServiceCallUpdateProfile()
        {
            try
            {
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);
                    // Sends _profileData, which Validation has just filled from the form.
                    var response = await App.ApiCallHelper.UpdateProfileApiCall(SharedPreference.GetString(this, "authorizationKey"), SharedPreference.GetInt(this, "userId"), _profileData);
                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        ToastWrapper.ShowToast(this, response.Message);
                        // The server's returned profile replaces _profileData, the form and the
                        // stored copy.
                        SetProfileData(response.ProfileData);
                        await StoreProfileData(response.ProfileData);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        await RefreshToken(ServiceCallUpdateProfile);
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
        /// On success the new picture path is set as the result, so the menu shows it on return.
        /// </summary>
        private async Task ServiceCallChangeProfilePicture()
        {
            try
            {
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);
                    // The picture is uploaded as a separate request from the profile save.
                    var response = await App.ApiCallHelper.ChangeProfilePictureApiCall(SharedPreference.GetString(this, "authorizationKey"), SharedPreference.GetInt(this, "userId"), _changeProfilePictureModel);
                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        ToastWrapper.ShowToast(this, response.Message);
                        // Only the image path changes; the rest of _profileData is kept and stored
                        // again.
                        _profileData.empImgPath = response.ChangeProfilePictureData.EmpImgPath;
                        SetProfileData(_profileData);
                        await StoreProfileData(_profileData);
                        // SetResult does not close the screen; the caller receives the path when
                        // this activity finishes.
                        Intent intent = new Intent();
                        intent.PutExtra("ImagePath", _profileData.empImgPath);
                        SetResult(Result.Ok, intent);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        // The rerun sends the same _changeProfilePictureModel, which is kept in a
                        // field.
                        await RefreshToken(ServiceCallChangeProfilePicture);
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
        /// Sends a verification code to the phone number with the chosen country code and shows
        /// the code field.
        /// </summary>
        private async Task ServiceCallGetSms()
        {
            try
            {
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);
                    // The request is built from the label and field values at the moment of this
                    // call.
                    var response = await App.ApiCallHelper.GetSmsApiCall(SharedPreference.GetString(this, "authorizationKey"), SmsVerificationRequest());
                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        ToastWrapper.ShowToast(this, response.Message);
                        // Shows the code field, which stays visible until verification succeeds.
                        _codeLinearLayout.Visibility = ViewStates.Visible;
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        await RefreshToken(ServiceCallGetSms);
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
        /// A verified phone turns the SMS notifications on.
        /// </summary>
        private async Task ServiceCallSmsVerification()
        {
            try
            {
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);
                    var request = SmsVerificationRequest();
                    // The code is added to a request built from the current number, so the server
                    // checks it against whatever number the fields hold now.
                    request.Code = _codeEditText.Text.Trim();
                    var response = await App.ApiCallHelper.SmsVerificationApiCall(SharedPreference.GetString(this, "authorizationKey"), request);
                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        ToastWrapper.ShowToast(this, response.Message);
                        // The confirmed flag is set only in memory here; StoreProfileData in the
                        // notification call that follows saves it with the rest of _profileData,
                        // but only if that call succeeds.
                        _profileData.phoneConfirmed = true;
                        _codeEditText.Text = string.Empty;
                        _codeLinearLayout.Visibility = ViewStates.Gone;
                        // Setting Checked in code does not raise Click, so the switch shows on and
                        // the following call sends true.
                        _smsNotificationSwitch.Checked = true;
                        await ServiceCallSmsNotification();
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        await RefreshToken(ServiceCallSmsVerification);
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

        private ModelGetSmsVerificationRequest SmsVerificationRequest()
        {
            // The label text is used as shown. For example, label "+4" and field " 5551234 " give
            // "+45551234".
            return new ModelGetSmsVerificationRequest
            {
                EmpId = SharedPreference.GetInt(this, "employeeId"),
                PhoneNumber = _countryCodeTextView.Text + _phoneNumberEditText.Text.Trim()
            };
        }

        /// <summary>
        /// Sends the switch's state; when the server refuses, the switch goes back.
        /// </summary>
        private async Task ServiceCallSmsNotification()
        {
            try
            {
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);
                    // The request takes the switch's state at the time of the call; a rerun after
                    // a refresh reads the switch again.
                    var request = new ModelSmsNotificationRequest { EmpId = SharedPreference.GetInt(this, "employeeId"), OptForSms = _smsNotificationSwitch.Checked };
                    var response = await App.ApiCallHelper.SMSNotificationApiCall(SharedPreference.GetString(this, "authorizationKey"), SharedPreference.GetInt(this, "userId"), request);
                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        ToastWrapper.ShowToast(this, response.Message);
                        // _profileData changes only after success, so it always holds the last
                        // state the server accepted; the failure branches restore the switch from
                        // it.
                        _profileData.optForSms = request.OptForSms;
                        await StoreProfileData(_profileData);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        await RefreshToken(ServiceCallSmsNotification);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode || response.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        new SignOut(this).ShowAlert(response.Message);
                    }
                    else
                    {
                        ToastWrapper.ShowToast(this, response.Message);
                        // The switch returns to the last state the server accepted.
                        _smsNotificationSwitch.Checked = _profileData.optForSms;
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(this, "Please check your network connection!");
                    // Offline, the switch returns to the stored state without anything being sent.
                    _smsNotificationSwitch.Checked = _profileData.optForSms;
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
        /// Stores the theme on the server, then in "DarkMode", which every screen reads when it
        /// opens; when the server refuses, the switch goes back.
        /// </summary>
        private async Task ServiceCallUpdateTheme()
        {
            // Captured once, so the failure branches can restore the opposite value. A rerun after
            // a refresh reads the switch again.
            bool isDarkMode = _themeSwitch.Checked;
            try
            {
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);
                    // The chosen Theme value is sent as its integer value in MobileThemeMode.
                    var response = await App.ApiCallHelper.UpdateThemeApiCall(SharedPreference.GetString(this, "authorizationKey"), SharedPreference.GetInt(this, "employeeId"),
                        new UpdateThemeModel { MobileThemeMode = (int)(isDarkMode ? Trigger.Theme.Dark : Trigger.Theme.Light) });
                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        ToastWrapper.ShowToast(this, response.Message);
                        // The preference and the app-wide night mode change only after the server
                        // accepts. Setting DefaultNightMode switches the app between night and day
                        // resources.
                        SharedPreference.SetBoolean(this, "DarkMode", isDarkMode);
                        AppCompatDelegate.DefaultNightMode = isDarkMode ? AppCompatDelegate.ModeNightYes : AppCompatDelegate.ModeNightNo;
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        await RefreshToken(ServiceCallUpdateTheme);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode || response.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        new SignOut(this).ShowAlert(response.Message);
                    }
                    else
                    {
                        ToastWrapper.ShowToast(this, response.Message);
                        // Puts the switch back to the state it had before the tap.
                        _themeSwitch.Checked = !isDarkMode;
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(this, "Please check your network connection!");
                    // Offline, nothing is sent and the switch goes back.
                    _themeSwitch.Checked = !isDarkMode;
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
        /// The call is sent again only when the refresh reports success.
        /// </summary>
        private async Task RefreshToken(ServiceCall serviceCall)
        {
            // The rerun runs while the calling method is still awaiting here, so that method's own
            // finally block runs only after the rerun has finished.
            if (await App.RefreshAuthorityToken.RefreshToken(this))
            {
                await serviceCall();
            }
        }
    }
}
