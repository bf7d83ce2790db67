using Android.OS;
using AndroidX.AppCompat.App;

namespace Trigger.Droid
{
    /// <summary>
    /// Base of the menu screens: each opens in the light or dark mode the user chose.
    /// </summary>
    public class BaseActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            AppCompatDelegate.DefaultNightMode = SharedPreference.GetBoolean(this, "DarkMode")
                ? AppCompatDelegate.ModeNightYes
                : AppCompatDelegate.ModeNightNo;
            base.OnCreate(savedInstanceState);
        }
    }
}
