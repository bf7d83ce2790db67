// Stand-in for Xamarin.AndroidX.AppCompat's AndroidX.AppCompat.App: AppCompatActivity (a
// FragmentActivity with a support action bar), AppCompatDialog, AppCompatDialogFragment,
// AppCompat's AlertDialog with its Builder (same behaviour as the platform's), AppCompatDelegate
// (night mode setting) and ActionBar.
using System;
using Android.App;
using Android.Content;
using Android.Views;
using AndroidX.Fragment.App;

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : FragmentActivity
    {
        public AppCompatActivity()
        {
        }

        public ActionBar SupportActionBar { get; private set; }

        public void SetSupportActionBar(AndroidX.AppCompat.Widget.Toolbar toolbar)
        {
            SupportActionBar = toolbar == null ? null : new ActionBar();
        }
    }

    public class ActionBar : Java.Lang.Object
    {
        internal ActionBar()
        {
        }

        /// <summary>
        /// The ActionBar setters here do nothing, while on Android they change what the bar shows.
        /// </summary>
        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp)
        {
        }

        public void SetDisplayShowTitleEnabled(bool showTitle)
        {
        }

        public void SetHomeAsUpIndicator(int resId)
        {
        }

        public void SetHomeAsUpIndicator(Android.Graphics.Drawables.Drawable indicator)
        {
        }
    }

    public class AppCompatDelegate : Java.Lang.Object
    {
        public const int ModeNightFollowSystem = -1;
        public const int ModeNightNo = 1;
        public const int ModeNightYes = 2;

        /// <summary>
        /// The app-wide night mode (drawing only; kept as set).
        /// </summary>
        public static int DefaultNightMode { get; set; } = ModeNightFollowSystem;
    }

    public class AppCompatDialog : Dialog
    {
        public AppCompatDialog(Context context)
            : base(context)
        {
        }
    }

    public class AppCompatDialogFragment : DialogFragment
    {
        public AppCompatDialogFragment()
        {
        }

        public override Dialog OnCreateDialog(Android.OS.Bundle savedInstanceState)
        {
            return new AppCompatDialog(RequireContext());
        }
    }

    public class AlertDialog : AppCompatDialog
    {
        internal readonly AlertController Alert;

        protected internal AlertDialog(Context context)
            : base(context)
        {
            Alert = new AlertController(this);
        }

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            Alert.Install();
        }

        public class Builder : Java.Lang.Object
        {
            readonly AlertController.Params p = new AlertController.Params();

            public Builder(Context context)
            {
                Context = context;
            }

            /// <summary>
            /// The theme resource is ignored in this stub, unlike AppCompat, which styles the
            /// dialog with it.
            /// </summary>
            public Builder(Context context, int themeResId)
                : this(context)
            {
            }

            public Context Context { get; }

            public Builder SetTitle(string title) { p.Title = title; return this; }
            public Builder SetMessage(string message) { p.Message = message; return this; }
            public Builder SetView(View view) { p.View = view; return this; }
            public Builder SetCancelable(bool cancelable) { p.Cancelable = cancelable; return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { p.Buttons[AlertController.Positive] = (text, handler); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { p.Buttons[AlertController.Negative] = (text, handler); return this; }

            public AlertDialog Create()
            {
                var dialog = new AlertDialog(Context);
                p.Apply(dialog, dialog.Alert);
                return dialog;
            }

            public AlertDialog Show()
            {
                AlertDialog dialog = Create();
                dialog.Show();
                return dialog;
            }
        }
    }
}
