/*
 * Array adapter for a dashboard spinner whose item 0 is a hint and whose three more positions can
 * be marked unavailable. IsEnabled blocks selection of those positions and GetDropDownView draws
 * them in the user-name colour instead of black. The three Disabed methods store the positions,
 * and the two checks read them on each call.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Java.Util;
using ArrayAdapter = Android.Widget.ArrayAdapter;


namespace Trigger.Droid
{
    public class DashboardCustomSpinnerAdapter : ArrayAdapter<string>
    {
        /// <summary>
        /// The three disabled positions default to 0, the hint position, so until a setter is
        /// called nothing beyond the hint is disabled.
        /// </summary>
        private int _disableMyDashboard;
        private int _disableManagerDashboard;
        private int _disableTeamDashboard;
        private readonly Context _context;
        public DashboardCustomSpinnerAdapter(Context context, int textViewResourceId, IList<string> objects)
            : base(context, textViewResourceId, objects)
        {
            _context = context;
        }

        public override bool IsEnabled(int position)
        {
            // This condition must match the one in GetDropDownView, or an item could look enabled
            // while being unselectable, or the other way round.
            if (position == 0 || position == _disableMyDashboard || position == _disableManagerDashboard || position == _disableTeamDashboard)
            {
                // Disable the first item from Spinner
                // First item will be use for hint
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Stores the position to disable. Only one position per dashboard kind is kept, and a new
        /// call replaces the old one.
        /// </summary>
        public void DisabedTeamDashboard(int position)
        {
            _disableTeamDashboard = position;
        }

        public void DisabedManagerDashboard(int position)
        {
            _disableManagerDashboard = position;
        }

        public void DisabedMyDashboard(int position)
        {
            _disableMyDashboard = position;
        }

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            // Reuses the base drop-down view and only recolours it, assuming the item layout's
            // root is a TextView.
            View view = base.GetDropDownView(position, convertView, parent);
            TextView textView = (TextView)view;
            if (position == 0 || position == _disableMyDashboard || position == _disableManagerDashboard || position == _disableTeamDashboard)
            {
                textView.SetTextColor(Colors.GetColor(_context, Resource.Color.per_userName));
            }
            else
            {
                textView.SetTextColor(Colors.GetColor(_context, Resource.Color.per_black));
            }
            return view;
        }

    }
}
