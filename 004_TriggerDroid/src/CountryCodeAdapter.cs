/*
 * Binds a list of country-code responses to RecyclerView rows and reports each tap to a listener
 * as a row position, so the caller must map that position back to its own list. The adapter keeps
 * the list reference it was given, and the theme flag chosen at construction fixes the text colour
 * of every row.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Square.Picasso;

namespace Trigger.Droid
{
    /// <summary>
    /// Country rows (flag, name, dialling code) of the country-code picker; a tap reports the
    /// position. Text is white on the dark theme and black otherwise.
    /// </summary>
    public class CountryCodeAdapter : RecyclerView.Adapter
    {
        private readonly Context _context;
        private readonly List<ModelCountryCodeResponse> _countryCodeList;
        private readonly IAdapterItemClickListener _adapterItemClickListener;
        /// <summary>
        /// Read on every bind but set only in the constructor, so a theme change needs a new
        /// adapter.
        /// </summary>
        private readonly bool _isDarkTheme;

        public CountryCodeAdapter(Context context, List<ModelCountryCodeResponse> countryCodeList, IAdapterItemClickListener adapterItemClickListener, bool isDarkTheme)
        {
            _context = context;
            _countryCodeList = countryCodeList;
            _adapterItemClickListener = adapterItemClickListener;
            _isDarkTheme = isDarkTheme;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // attachToRoot is false because RecyclerView adds the row itself; the parent is passed
            // so the layout's own parameters apply.
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.layout_country_code_item, parent, false);
            return new CountryCodeViewHolder(itemView, _adapterItemClickListener);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var countryCode = _countryCodeList[position];
            var viewHolder = holder as CountryCodeViewHolder;
            var textColor = _isDarkTheme ? Color.White : Color.Black;
            viewHolder.CountryNameTextView.Text = countryCode.Name;
            viewHolder.CountryNameTextView.SetTextColor(textColor);
            viewHolder.CountryCodeTextView.Text = countryCode.Code;
            viewHolder.CountryCodeTextView.SetTextColor(textColor);
            // Picasso loads the flag into the row's image view; a row whose Flag is null or empty
            // skips the load and leaves the image view as it is.
            if (!string.IsNullOrEmpty(countryCode.Flag))
            {
                Picasso.With(_context).Load(countryCode.Flag).Into(viewHolder.FlagImageView);
            }
        }

        public override int ItemCount
        {
            get { return _countryCodeList.Count; }
        }

        public class CountryCodeViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
        {
            public ImageView FlagImageView { get; set; }
            public TextView CountryNameTextView { get; set; }
            public TextView CountryCodeTextView { get; set; }
            private readonly IAdapterItemClickListener _adapterItemClickListener;

            public CountryCodeViewHolder(View itemView, IAdapterItemClickListener adapterItemClickListener) : base(itemView)
            {
                _adapterItemClickListener = adapterItemClickListener;
                FlagImageView = itemView.FindViewById<ImageView>(Resource.Id.imageViewFlag);
                CountryNameTextView = itemView.FindViewById<TextView>(Resource.Id.textViewCountryName);
                CountryCodeTextView = itemView.FindViewById<TextView>(Resource.Id.textViewCountryCode);
                itemView.SetOnClickListener(this);
            }

            public void OnClick(View v)
            {
                // AbsoluteAdapterPosition is the row's position in the adapter at tap time;
                // RecyclerView reports -1 (NoPosition) for a row that is no longer bound.
                _adapterItemClickListener.OnItemClick(AbsoluteAdapterPosition);
            }
        }

        public interface IAdapterItemClickListener
        {
            void OnItemClick(int position);
        }
    }
}
