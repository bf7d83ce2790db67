// Stand-in for Xamarin.AndroidX.AppCompat's AndroidX.AppCompat.App: AppCompatActivity (a
// FragmentActivity with a support action bar), AppCompatDialog, AppCompatDialogFragment,
// AppCompat's AlertDialog with its Builder (same behaviour as the platform's), AppCompatDelegate
// (night mode setting) and ActionBar.
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Java.Lang;

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : FragmentActivity
    {
        public AppCompatActivity()
        {
        }

        protected AppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public ActionBar SupportActionBar { get; private set; }

        public AppCompatDelegate Delegate { get; } = new AppCompatDelegate();

        public void SetSupportActionBar(AndroidX.AppCompat.Widget.Toolbar toolbar)
        {
            SupportActionBar = toolbar == null ? null : new ActionBar(toolbar);
        }

        public virtual bool OnSupportNavigateUp()
        {
            Finish();
            return true;
        }
    }

    public class ActionBar : Java.Lang.Object
    {
        readonly AndroidX.AppCompat.Widget.Toolbar toolbar;

        internal ActionBar(AndroidX.AppCompat.Widget.Toolbar toolbar)
        {
            this.toolbar = toolbar;
        }

        public string Title
        {
            get => toolbar.Title;
            set => toolbar.Title = value;
        }

        public string Subtitle { get; set; }

        public bool IsShowing => toolbar.Visibility == ViewStates.Visible;

        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp)
        {
        }

        public void SetDisplayShowHomeEnabled(bool showHome)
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

        public void SetHomeButtonEnabled(bool enabled)
        {
        }

        public void Hide()
        {
            toolbar.Visibility = ViewStates.Gone;
        }

        public void Show()
        {
            toolbar.Visibility = ViewStates.Visible;
        }
    }

    public class AppCompatDelegate : Java.Lang.Object
    {
        public const int ModeNightFollowSystem = -1;
        public const int ModeNightAuto = 0;
        public const int ModeNightNo = 1;
        public const int ModeNightYes = 2;

        /// <summary>
        /// The app-wide night mode (drawing only; kept as set).
        /// </summary>
        public static int DefaultNightMode { get; set; } = ModeNightFollowSystem;

        public int LocalNightMode { get; set; } = ModeNightFollowSystem;
    }

    public class AppCompatDialog : Dialog
    {
        public AppCompatDialog(Context context)
            : base(context)
        {
        }

        public AppCompatDialog(Context context, int theme)
            : base(context, theme)
        {
        }

        public bool SupportRequestWindowFeature(int featureId)
        {
            return true;
        }
    }

    public class AppCompatDialogFragment : DialogFragment
    {
        public AppCompatDialogFragment()
        {
        }

        protected AppCompatDialogFragment(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public override Dialog OnCreateDialog(Android.OS.Bundle savedInstanceState)
        {
            return new AppCompatDialog(RequireContext(), Theme);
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

        protected AlertDialog(Context context, int themeResId)
            : this(context)
        {
        }

        public Button GetButton(int whichButton)
        {
            return Alert.GetButton(whichButton);
        }

        public void SetMessage(string message)
        {
            Alert.Message = message;
        }

        public override void SetTitle(string title)
        {
            base.SetTitle(title);
            Alert.Title = title;
        }

        public void SetView(View view)
        {
            Alert.View = view;
        }

        public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler)
        {
            Alert.SetButton(whichButton, text, handler);
        }

        public override void Show()
        {
            if (!IsShowing)
                Alert.Install();
            base.Show();
        }

        public class Builder : Java.Lang.Object
        {
            readonly AlertController.Params p = new AlertController.Params();

            public Builder(Context context)
            {
                Context = context;
            }

            public Builder(Context context, int themeResId)
                : this(context)
            {
            }

            public Context Context { get; }

            public Builder SetTitle(string title) { p.Title = title; return this; }
            public Builder SetTitle(int titleId) { p.Title = Context.GetString(titleId); return this; }
            public Builder SetTitle(ICharSequence title) { p.Title = title?.ToString(); return this; }
            public Builder SetMessage(string message) { p.Message = message; return this; }
            public Builder SetMessage(int messageId) { p.Message = Context.GetString(messageId); return this; }
            public Builder SetMessage(ICharSequence message) { p.Message = message?.ToString(); return this; }
            public Builder SetView(View view) { p.View = view; return this; }
            public Builder SetView(int layoutResId) { p.ViewLayout = layoutResId; return this; }
            public Builder SetIcon(int iconId) { return this; }
            public Builder SetCancelable(bool cancelable) { p.Cancelable = cancelable; return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { p.Buttons[AlertController.Positive] = (text, handler); return this; }
            public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetPositiveButton(Context.GetString(textId), handler);
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { p.Buttons[AlertController.Negative] = (text, handler); return this; }
            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetNegativeButton(Context.GetString(textId), handler);
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { p.Buttons[AlertController.Neutral] = (text, handler); return this; }
            public Builder SetNeutralButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetNeutralButton(Context.GetString(textId), handler);
            public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler) { p.Items = items; p.ItemHandler = handler; return this; }
            public Builder SetOnDismissListener(IDialogInterfaceOnDismissListener listener) { p.DismissListener = listener; return this; }
            public Builder SetOnCancelListener(IDialogInterfaceOnCancelListener listener) { p.CancelListener = listener; return this; }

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
