/*
 * Spinner adapter for dimension entries: the base ArrayAdapter builds or reuses each row, then the
 * row is recoloured with the primary colour and shows the entry's DimensionName. The closed view
 * and the drop-down rows get the same treatment, and every position is enabled for selection.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;

namespace Trigger.Droid
{
    public class GroupSparkFilterAdapter : ArrayAdapter<DimensionData>
    {
        #region Methods

        readonly Context _context;
        readonly IList<DimensionData> _dimensionDatas;

        public GroupSparkFilterAdapter(Context context, int textViewResourceId, IList<DimensionData> objects) : base(context, textViewResourceId, objects)
        {
            _context = context;
            _dimensionDatas = objects;
        }

        public override bool IsEnabled(int position)
        {
            return true;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = base.GetView(position, convertView, parent);
            // The cast needs the row layout passed as textViewResourceId to be a bare TextView;
            // the text is replaced so the row shows DimensionName rather than the entry's ToString
            // result.
            TextView textView = (TextView)view;
            textView.SetTextColor(Colors.GetColor(_context, Resource.Color.colorPrimary));
            textView.Text = _dimensionDatas[position].DimensionName;

            return view;
        }

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            View view = base.GetDropDownView(position, convertView, parent);
            TextView textView = (TextView)view;
            textView.SetTextColor(Colors.GetColor(_context, Resource.Color.colorPrimary));
            textView.Text = _dimensionDatas[position].DimensionName;

            return view;
        }

        #endregion
    }
}
