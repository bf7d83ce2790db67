// Stand-in for Xamarin.AndroidX.AppCompat's AndroidX.AppCompat.Widget: the AppCompat kinds of
// the platform widgets (same behaviour) and the Toolbar (title and navigation button).
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace AndroidX.AppCompat.Widget
{
    public class AppCompatButton : Button
    {
        public AppCompatButton(Context context) : base(context) { }
        public AppCompatButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class AppCompatEditText : EditText
    {
        public AppCompatEditText(Context context) : base(context) { }
        public AppCompatEditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class AppCompatCheckBox : CheckBox
    {
        public AppCompatCheckBox(Context context) : base(context) { }
    }

    public class AppCompatSpinner : Spinner
    {
        public AppCompatSpinner(Context context) : base(context) { }
        public AppCompatSpinner(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AppCompatSpinner(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
    }

    public class SwitchCompat : CompoundButton
    {
        public SwitchCompat(Context context) : base(context) { }
        public SwitchCompat(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    /// <summary>
    /// A toolbar: a title and a navigation button (tapped by the host as "navigation").
    /// </summary>
    public class Toolbar : ViewGroup
    {
        IOnClickListener navigationListener;

        public Toolbar(Context context) : base(context) { }
        public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public string Title { get; set; }

        public void SetNavigationOnClickListener(IOnClickListener listener)
        {
            navigationListener = listener;
        }

        /// <summary>
        /// A tap on the navigation (up) button.
        /// </summary>
        internal bool PerformNavigationClick()
        {
            if (navigationListener == null)
                return false;
            navigationListener.OnClick(this);
            return true;
        }

        internal override void ApplyAttributes(XmlAttributeSet attrs)
        {
            base.ApplyAttributes(attrs);
            string title = attrs.Get("title");
            if (title != null)
                Title = Android.Content.Res.ResourceTable.ResolveText(title);
        }
    }
}
