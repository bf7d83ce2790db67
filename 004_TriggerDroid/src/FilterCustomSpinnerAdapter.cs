/*
 * Spinner adapter over DimensionElement items where item 0 is a hint that cannot be selected. Both
 * the closed view and the drop-down rows show ElementName and grey out the hint. When built as a
 * trending filter, each row also gets a coloured dot on its left chosen by the element id.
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
    public class FilterCustomSpinnerAdapter : ArrayAdapter<DimensionElement>
    {

        /// <summary>
        /// The same list given to the base adapter, kept so that views can read ElementName and
        /// ElementId by position.
        /// </summary>
        private readonly IList<DimensionElement> _dimensionElements;
        private readonly Context _context;
        /// <summary>
        /// Turns on the coloured dots added by SetTrendingData; false by default.
        /// </summary>
        private readonly bool _isTrendingFilter;
        public FilterCustomSpinnerAdapter(Context context, int textViewResourceId, IList<DimensionElement> objects, bool isTrendingFilter = false)
            : base(context, textViewResourceId, objects)
        {
            _context = context;
            _dimensionElements = objects;
            _isTrendingFilter = isTrendingFilter;
        }

        /// <summary>
        /// Position 0 cannot be picked; all other positions are enabled.
        /// </summary>
        public override bool IsEnabled(int position)
        {
            if (position == 0)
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

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // The base view's text is replaced with ElementName, so the result does not depend on
            // DimensionElement's ToString.
            View v = base.GetView(position, convertView, parent);
            var textView = (TextView)v;
            textView.SetTextColor(position == 0 ? Color.Gray : Color.Black);
            textView.Text = _dimensionElements[position].ElementName;
            SetTrendingData(textView, position);
            return v;
        }

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            View view = base.GetDropDownView(position, convertView, parent);
            TextView textView = (TextView)view;
            // In the drop-down list the hint uses the user-name colour; the closed view above uses
            // plain gray and black instead.
            textView.SetTextColor(position == 0 ? Colors.GetColor(_context, Resource.Color.per_userName) : Colors.GetColor(_context, Resource.Color.per_black));
            textView.Text = _dimensionElements[position].ElementName;
            SetTrendingData(textView, position);
            return view;
        }
 
        /// <summary>
        /// ElementId 1, 2 and 3 map to the blue, green and red point drawables on the left. Any
        /// other nonzero id passes 0, which clears the left drawable, and id 0 skips the call
        /// entirely.
        /// </summary>
        private void SetTrendingData(TextView textView, int position)
        {
            if (_isTrendingFilter)
            {
                var elementId = _dimensionElements[position].ElementId;
                if (elementId != 0)
                {
                    int id = 0;
                    if (elementId == 1)
                    {
                        id = Resource.Drawable.blue_point;
                    }
                    if (elementId == 2)
                    {
                        id = Resource.Drawable.green_point;
                    }
                    if (elementId == 3)
                    {
                        id = Resource.Drawable.red_point;
                    }
                    textView.SetCompoundDrawablesWithIntrinsicBounds(id, 0, 0, 0);
                }
            }
        }
    }
}
