/*
 * Fills a RecyclerView with one row per dimension, each row showing the dimension name and a
 * spinner of that dimension's elements. OnCreateViewHolder inflates a row and builds a
 * ViewHolderFilter that subscribes to its spinner's selection event. OnBindViewHolder puts a
 * "Select" placeholder at the top of the element list, attaches a FilterCustomSpinnerAdapter and
 * restores any saved selection. When the user picks an entry other than the placeholder, the
 * holder reports the row position and spinner index to the IAdapterSpinnerClickListener. The
 * listener and context live in static members, so every holder uses whatever the most recent
 * construction stored.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace Trigger.Droid
{  
    /// <summary>
    /// Adapter over DimensionData rows, with one spinner per row.
    /// </summary>
    public class AdapterEmployeeFilter : RecyclerView.Adapter
    {
        /// <summary>
        /// Kept by reference, and binding inserts into each item's DimensionElementList, so the
        /// caller's lists gain the placeholder too.
        /// </summary>
        private readonly List<DimensionData> _dimensionElementList;
        public Context _conext;
        public class ViewHolderFilter : RecyclerView.ViewHolder
        {
            /// <summary>
            /// Static, so each holder constructor overwrites the one listener shared by every
            /// holder.
            /// </summary>
            public static AdapterEmployeeFilter.IAdapterSpinnerClickListener _adapterSpinnerClickListener { get; set; }
            public TextView textviewTitle { get; set; }
            public Spinner SpinnerDimension { get; set; }
            /// <summary>
            /// Static like the listener; the selection handler uses it to resolve the blue colour
            /// resource.
            /// </summary>
            public static Context _context;
            public ViewHolderFilter(View itemView, AdapterEmployeeFilter.IAdapterSpinnerClickListener adapterCheckBoxClickListener, Context context) : base(itemView)
            {
                _adapterSpinnerClickListener = adapterCheckBoxClickListener;
                _context = context;
                textviewTitle = itemView.FindViewById<TextView>(Resource.Id.dimension_title);
                SpinnerDimension = itemView.FindViewById<Spinner>(Resource.Id.spinnerdepartment);
                SpinnerDimension.ItemSelected += SpinnerDimension_ItemSelected;
            }
            /// <summary>
            /// Tints the spinner's first child blue, which assumes that child is a TextView, and
            /// then reports the choice.
            /// </summary>
            private void SpinnerDimension_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
            {
                ((TextView)((ViewGroup)e.Parent).GetChildAt(0)).SetTextColor(Colors.GetColor(_context, Resource.Color.blue));
                // Index 0 is the placeholder and is not reported. Indexes count it, so an element
                // originally at list index 1 arrives as spinnerPosition 2.
                if (e.Position != 0)
                {
                    _adapterSpinnerClickListener?.OnRowClick(AbsoluteAdapterPosition, e.Position);
                }
            }
        }
        /// <summary>
        /// Set by the adapter constructor and handed to each holder in OnCreateViewHolder.
        /// </summary>
        public static IAdapterSpinnerClickListener _adapterSpinnerClickListener { get; set; }
        /// <summary>
        /// The adapter stores the list, listener and context without copying or validating them.
        /// </summary>
        public AdapterEmployeeFilter(Context conext, List<DimensionData> dimensionValueList, IAdapterSpinnerClickListener adapterCheckBoxClickListener)
        {
            _dimensionElementList = dimensionValueList;
            _adapterSpinnerClickListener = adapterCheckBoxClickListener;
            _conext = conext;
        }

        /// <summary>
        /// Read live from the stored list, so the row count follows changes to that list.
        /// </summary>
        public override int ItemCount => _dimensionElementList.Count;

        int _position;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            _position = position;
            AdapterEmployeeFilter.ViewHolderFilter ViewHolder = holder as AdapterEmployeeFilter.ViewHolderFilter;
            ViewHolder.textviewTitle.Text = _dimensionElementList[position].DimensionName;
            // Inserts a "Select" placeholder at index 0 unless the row already has one.
            var elements = _dimensionElementList[position].DimensionElementList;
            // The check makes rebinding idempotent: a row bound twice still has only one
            // placeholder.
            if (elements.Count == 0 || elements[0].ElementId != 0 || elements[0].ElementName != "Select")
                elements.Insert(0, new DimensionElement { ElementId = 0, ElementName = "Select" });
            // A new spinner adapter is created on every bind over the same (now
            // placeholder-prefixed) element list.
            FilterCustomSpinnerAdapter customAdapater_Sprt = new FilterCustomSpinnerAdapter(_conext, Resource.Layout.SpinnerCustomView, _dimensionElementList[position].DimensionElementList, false);
            customAdapater_Sprt.SetDropDownViewResource(Resource.Layout.SpinnerAgendaCustomStyle);
            ViewHolder.SpinnerDimension.Adapter = customAdapater_Sprt;
            // The selected element is shown at its place in the dropdown, which counts the
            // placeholder at 0.
            if(_dimensionElementList[position].SelectedDimensionId != 0)
            {
            // FindIndex searches the list after the placeholder was inserted, so the index lines
            // up with the spinner's entries.
            ViewHolder.SpinnerDimension.SetSelection(_dimensionElementList[position].DimensionElementList.FindIndex(e => e.ElementId == _dimensionElementList[position].SelectedElementId));
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.row_dimension_view, parent, false);            
            // The holder receives the static listener and this adapter's context, which it stores
            // in its own static fields.
            AdapterEmployeeFilter.ViewHolderFilter holder = new AdapterEmployeeFilter.ViewHolderFilter(itemView, _adapterSpinnerClickListener, _conext);
            return holder;
        }

        /// <summary>
        /// Callback raised with the row's adapter position and the chosen spinner index, which
        /// counts the placeholder.
        /// </summary>
        public interface IAdapterSpinnerClickListener
        {
            void OnRowClick(int position, int spinnerPosition);
        }
    }
}
