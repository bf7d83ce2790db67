/*
 * Spinner adapter that treats the first entry as a placeholder. It is disabled and drawn in silver
 * in the drop-down, while every other entry is enabled and drawn in black.
 */
using Android.Content;
using Android.Widget;

namespace Trigger.Droid
{
    public class CustomSpinnerAdapter : ArrayAdapter<string>
    {
        private readonly Context _context;
        public CustomSpinnerAdapter(Context context, int textViewResourceId, System.Collections.Generic.IList<string> objects)  : base(context, textViewResourceId, objects)
        {
            _context = context;
        }

        /// <summary>
        /// Disabling position 0 keeps it from being picked in the drop-down list.
        /// </summary>
        public override bool IsEnabled(int position)
        {
            if (position == 0)
                return false;
            else
                return true;
        }

        public override Android.Views.View GetDropDownView(int position, Android.Views.View convertView, Android.Views.ViewGroup parent)
        {
            var view = base.GetDropDownView(position, convertView, parent);
            // The cast needs the row layout passed as textViewResourceId to have a TextView at its
            // root.
            var tv = (TextView)view;
            tv.SetTextColor(position == 0 ? Colors.GetColor(_context, Resource.Color.silver): Colors.GetColor(_context, Resource.Color.black));
            return view;
        }
    }
}
