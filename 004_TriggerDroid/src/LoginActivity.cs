using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;

namespace Trigger.Droid
{
    /// <summary>
    /// The sign-in screen, where the app starts and where a finished session returns to.
    /// </summary>
    [Activity(Label = "Trigger", MainLauncher = true, Theme = "@style/MyTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class LoginActivity : AppCompatActivity
    {
        private EditText _userNameEditText;
        private EditText _passwordEditText;

        private ModelLoginRequest _modelLoginRequest;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // A stored authorization key means the session is still live, so the tabs open
            // without signing in again.
            if (!string.IsNullOrEmpty(SharedPreference.GetString(this, "authorizationKey")))
            {
                OpenMainActivity();
                return;
            }

            SetContentView(Resource.Layout.activity_login);
            Window.SetSoftInputMode(SoftInput.StateAlwaysHidden);

            UIReference();
            UIClickEvents();
        }

        private void UIReference()
        {
            _userNameEditText = FindViewById<EditText>(Resource.Id.userNameEditText);
            _passwordEditText = FindViewById<EditText>(Resource.Id.passwordEditText);
        }

        private void UIClickEvents()
        {
            FindViewById<TextView>(Resource.Id.textViewLogin).Click += async (a, c) =>
            {
                // Validation returns null when the input is acceptable, or else the message to
                // show. It also builds the request that is sent to the server.
                var validationMassage = Validation();
                if (validationMassage == null)
                {
                    KeyboardUtility.HideKeyBoard(this);
                    await ServiceCallLogin();
                }
                else
                {
                    ToastWrapper.ShowToast(this, validationMassage);
                }
            };
        }

        private string Validation()
        {
            _modelLoginRequest = new ModelLoginRequest
            {
                UserName = _userNameEditText.Text.Trim(),
                Password = _passwordEditText.Text,
                DeviceType = "Android",
                DeviceID = GetDeviceId()
            };

            return ValidationLogin.Validate(_modelLoginRequest);
        }

        /// <summary>
        /// The device id is made once and kept across sessions (SharedPreference.Clear keeps it),
        /// so the server can end this device's session on sign-out.
        /// </summary>
        private string GetDeviceId()
        {
            var deviceId = SharedPreference.GetString(this, "deviceId");
            if (string.IsNullOrEmpty(deviceId))
            {
                deviceId = Guid.NewGuid().ToString("N");
                SharedPreference.SetString(this, "deviceId", deviceId);
            }
            return deviceId;
        }

        private async Task ServiceCallLogin()
        {
            try
            {
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);

                    // No one is signed in yet, so the call carries an empty key.
                    var response = await App.ApiCallHelper.LoginApiCall(string.Empty, _modelLoginRequest);

                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        await SaveSession(response.LoginData[0]);
                        OpenMainActivity();
                    }
                    else
                    {
                        // A wrong password or a disabled account: the server's message is shown
                        // and the user stays here.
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
        /// Stores the session keys the screens read, and the signed-in employee's profile and
        /// permissions in the local database.
        /// </summary>
        private async Task SaveSession(LoginData loginData)
        {
            // The key from sign-in is both the authorization key and the refresh token that
            // RefreshAuthorityToken trades for a new key.
            SharedPreference.SetString(this, "authorizationKey", loginData.Key);
            SharedPreference.SetString(this, "refreshToken", loginData.Key);
            SharedPreference.SetBoolean(this, "isLoggedIn", true);
            SharedPreference.SetInt(this, "employeeId", loginData.EmpId);
            SharedPreference.SetInt(this, "userId", loginData.UserId);
            SharedPreference.SetInt(this, "companyId", loginData.Companyid);
            SharedPreference.SetInt(this, "departmentId", loginData.Employee.DepartmentId);
            SharedPreference.SetString(this, "username", loginData.UserName);
            SharedPreference.SetString(this, "email", loginData.EmpEmailId);
            SharedPreference.SetString(this, "companyName", loginData.Companyname);
            SharedPreference.SetString(this, "firstname", loginData.Employee.FirstName);
            SharedPreference.SetString(this, "lastname", loginData.Employee.LastName);
            SharedPreference.SetString(this, "empImagePath", loginData.Employee.EmpImgPath);
            SharedPreference.SetString(this, "companylogopath", loginData.Employee.CompanyLogoPath);

            // Role flags: admins see everything, non-managers lose the manager-only parts.
            SharedPreference.SetBoolean(this, "admin", loginData.RoleId == Role.TriggerAdmin || loginData.RoleId == Role.Admin);
            SharedPreference.SetBoolean(this, "executive", loginData.RoleId == Role.Executive);
            SharedPreference.SetBoolean(this, "manager", loginData.RoleId == Role.Manager);
            SharedPreference.SetBoolean(this, "nonManager", loginData.RoleId == Role.NonManager);
            SharedPreference.SetBoolean(this, "isManagerAccess", loginData.IsManagerAccess);
            SharedPreference.SetBoolean(this, "myDashboardEnabled", loginData.MyDashboardEnabled);
            SharedPreference.SetBoolean(this, "DarkMode", loginData.MobileThemeMode == (int)Trigger.Theme.Dark);

            await App.Database.ClearTable("ProfileDetail");
            await App.Database.InsertAsync(new ProfileData
            {
                empId = loginData.EmpId,
                employeeId = loginData.Employee.JobCode,
                firstName = loginData.Employee.FirstName,
                lastName = loginData.Employee.LastName,
                email = loginData.Employee.Email,
                empImgPath = loginData.Employee.EmpImgPath
            });

            // The action id and name belong to each permission group, not to its rows, so they
            // are copied onto every row before it is stored.
            await App.Database.ClearTable("ActionPermissionDetail");
            var actionPermissions = loginData.Permissions.SelectMany(permission => permission.ActionPermissions.Select(actionPermission =>
            {
                actionPermission.ActionId = permission.ActionId;
                actionPermission.Actions = permission.Actions;
                return actionPermission;
            })).ToList();
            await App.Database.InsertAllAsync(actionPermissions);
        }

        /// <summary>
        /// This screen is finished, so back from the tabs leaves the app instead of returning
        /// here.
        /// </summary>
        private void OpenMainActivity()
        {
            StartActivity(new Intent(this, typeof(MainActivity)));
            Finish();
        }
    }
}
