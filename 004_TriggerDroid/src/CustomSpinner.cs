using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;

namespace Trigger.Droid
{
    public class CustomSpinner : AppCompatSpinner
    {
        public CustomSpinner(Context context) : base(context)
        {
        }

        public CustomSpinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public CustomSpinner(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public override void SetSelection(int position, bool animate)
        {
            // Read before the base call, because the base call changes SelectedItemPosition.
            var sameSelected = position == this.SelectedItemPosition;
            base.SetSelection(position, animate);
            if (sameSelected)
            {
                // Spinner does not call the OnItemSelectedListener if the same item is selected, so do it manually now
                OnItemSelectedListener?.OnItemSelected(this, this.SelectedView, position, this.SelectedItemId);
            }
        }

        public override void SetSelection(int position)
        {
            var sameSelected = position == this.SelectedItemPosition;
            base.SetSelection(position);
            if (sameSelected)
            {
                // Spinner does not call the OnItemSelectedListener if the same item is selected, so do it manually now
                OnItemSelectedListener?.OnItemSelected(this, this.SelectedView, position, this.SelectedItemId);
            }
        }
    }
}
