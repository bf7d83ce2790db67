// Stand-in for Xamarin.Google.Android.Material: buttons, chips, text fields and the floating
// action button (the platform widgets' behaviour), and the bottom sheet (a dialog).
using Android.Content;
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

        public bool CloseIconVisible { get; set; }

        public void SetOnCloseIconClickListener(View.IOnClickListener listener)
        {
            closeListener = listener;
        }

        public void SetChipBackgroundColorResource(int id)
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
        /// A chip only toggles when it is checkable, and the apps' chips are not.
        /// </summary>
        public override void Toggle()
        {
        }
    }

    public class ChipGroup : ViewGroup
    {
        public ChipGroup(Context context) : base(context) { }
        public ChipGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace Google.Android.Material.TextField
{
    public class TextInputEditText : AppCompatEditText
    {
        public TextInputEditText(Context context) : base(context) { }
        public TextInputEditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace Google.Android.Material.FloatingActionButton
{
    public class FloatingActionButton : ImageButton
    {
        public FloatingActionButton(Context context) : base(context) { }
    }
}

namespace Google.Android.Material.BottomSheet
{
    public class BottomSheetBehavior : Java.Lang.Object
    {
        public int PeekHeight { get; set; }

        public static BottomSheetBehavior From(View view)
        {
            return new BottomSheetBehavior();
        }
    }

    public class BottomSheetDialog : AppCompatDialog
    {
        public BottomSheetDialog(Context context) : base(context) { }
    }

    public class BottomSheetDialogFragment : AppCompatDialogFragment
    {
        public BottomSheetDialogFragment()
        {
        }

        public override global::Android.App.Dialog OnCreateDialog(global::Android.OS.Bundle savedInstanceState)
        {
            return new BottomSheetDialog(RequireContext());
        }
    }
}
