// Stand-in for Xamarin.Google.Android.Material: buttons, chips, text fields and the floating
// action button (the platform widgets' behaviour), and the bottom sheet (a dialog).
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;

namespace Google.Android.Material.Button
{
    public class MaterialButton : AppCompatButton
    {
        public MaterialButton(Context context) : base(context) { }
        public MaterialButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public MaterialButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public int CornerRadius { get; set; }

        public int IconResource { get; set; }
    }
}

namespace Google.Android.Material.Chip
{
    /// <summary>
    /// A chip; one with a visible close icon reports taps on the icon to its close listener.
    /// </summary>
    public class Chip : AppCompatCheckBox
    {
        View.IOnClickListener closeListener;

        public Chip(Context context) : base(context) { }
        public Chip(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public Chip(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public bool CloseIconVisible { get; set; }

        public bool Checkable { get; set; }

        public void SetOnCloseIconClickListener(View.IOnClickListener listener)
        {
            closeListener = listener;
        }

        public void SetChipBackgroundColorResource(int id)
        {
        }

        public void SetCloseIconResource(int id)
        {
        }

        /// <summary>
        /// A tap on the close icon.
        /// </summary>
        internal bool PerformCloseIconClick()
        {
            if (!CloseIconVisible || closeListener == null)
                return false;
            closeListener.OnClick(this);
            return true;
        }

        /// <summary>
        /// A chip only toggles when it is checkable.
        /// </summary>
        public override void Toggle()
        {
            if (Checkable)
                base.Toggle();
        }
    }

    public class ChipGroup : ViewGroup
    {
        public ChipGroup(Context context) : base(context) { }
        public ChipGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public bool SingleSelection { get; set; }
    }
}

namespace Google.Android.Material.TextField
{
    public class TextInputEditText : AppCompatEditText
    {
        public TextInputEditText(Context context) : base(context) { }
        public TextInputEditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public TextInputEditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
    }

    public class TextInputLayout : LinearLayout
    {
        public TextInputLayout(Context context) : base(context) { }
        public TextInputLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public string Hint { get; set; }

        public string Error { get; set; }

        public bool ErrorEnabled { get; set; }

        public bool HintEnabled { get; set; } = true;

        public EditText EditText
        {
            get
            {
                foreach (View child in Children)
                {
                    if (child is EditText e)
                        return e;
                }
                return null;
            }
        }

        internal override void ApplyAttributes(XmlAttributeSet attrs)
        {
            base.ApplyAttributes(attrs);
            string hint = attrs.Get("hint");
            if (hint != null)
                Hint = global::Android.Content.Res.ResourceTable.ResolveText(hint);
        }
    }
}

namespace Google.Android.Material.FloatingActionButton
{
    public class FloatingActionButton : ImageButton
    {
        public FloatingActionButton(Context context) : base(context) { }
        public FloatingActionButton(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public void Show()
        {
            Visibility = ViewStates.Visible;
        }

        public void Hide()
        {
            Visibility = ViewStates.Gone;
        }
    }
}

namespace Google.Android.Material.BottomSheet
{
    public class BottomSheetBehavior : Java.Lang.Object
    {
        public const int StateExpanded = 3;
        public const int StateCollapsed = 4;
        public const int StateHidden = 5;

        public int PeekHeight { get; set; }

        public int State { get; set; } = StateCollapsed;

        public bool Hideable { get; set; }

        public static BottomSheetBehavior From(View view)
        {
            return new BottomSheetBehavior();
        }
    }

    public class BottomSheetDialog : AppCompatDialog
    {
        public BottomSheetDialog(Context context) : base(context) { }
        public BottomSheetDialog(Context context, int theme) : base(context, theme) { }

        public BottomSheetBehavior Behavior { get; } = new BottomSheetBehavior();
    }

    public class BottomSheetDialogFragment : AppCompatDialogFragment
    {
        public BottomSheetDialogFragment()
        {
        }

        protected BottomSheetDialogFragment(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public override global::Android.App.Dialog OnCreateDialog(global::Android.OS.Bundle savedInstanceState)
        {
            return new BottomSheetDialog(RequireContext(), Theme);
        }
    }
}
