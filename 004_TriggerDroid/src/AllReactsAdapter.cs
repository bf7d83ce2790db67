/*
 * Binds a list of LstReactModel entries to RecyclerView rows, each showing who reacted and with
 * which reaction. OnCreateViewHolder inflates the row layout and caches its four views in
 * AdapteMyWallViewHolder. OnBindViewHolder fills those views from the entry at the given position,
 * loading photos through Picasso and looking up the reaction type's image in App.Database.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using Square.Picasso;
using ImageViews.Rounded;
using AndroidX.RecyclerView.Widget;

namespace Trigger.Droid
{
    public class AllReactsAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Backing list, read by position in OnBindViewHolder and counted by ItemCount. Only the
        /// reference is stored, so the caller's later changes to the list show up once the adapter
        /// is notified.
        /// </summary>
        public List<LstReactModel> _allReactList;
        /// <summary>
        /// Context passed to Picasso.With for every image load and cancel.
        /// </summary>
        private Context _context;

        public AllReactsAdapter(List<LstReactModel> allReactList, Context Context)
        {
            _allReactList = allReactList;
            _context = Context;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view = null;
            var listItemPart = Resource.Layout.recycler_list_all_reacts;
            // attachToRoot is false because RecyclerView adds the row itself; the parent is still
            // passed so the row's layout parameters are resolved against it.
            view = LayoutInflater.From(parent.Context).Inflate(listItemPart, parent, false);
            var viewHolder = new AdapteMyWallViewHolder(view);
            return viewHolder;
        }

        public override async void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var list = _allReactList[position];

            // The cast holds because OnCreateViewHolder creates only AdapteMyWallViewHolder
            // instances.
            var viewHolder = holder as AdapteMyWallViewHolder;

            // An empty name contributes no initial.
            viewHolder.EmployeeNameTextView.Text = NameUtility.Initials(list.FirstName, list.LastName);

            // The initials show only when there is no photo. If the row was recycled, the old
            // photo is cleared from EmployeeImageView here.
            if (string.IsNullOrEmpty(list.ReactByImgPath))
            {
                Picasso.With(_context).CancelRequest(viewHolder.EmployeeImageView);
                viewHolder.EmployeeImageView.SetImageDrawable(null);
                viewHolder.EmployeeNameTextView.Visibility = ViewStates.Visible;
            }
            else
            {
                viewHolder.EmployeeNameTextView.Visibility = ViewStates.Gone;
                // The photo is resized to 300x300 and center-cropped, so it fills the square
                // without stretching.
                Picasso.With(_context).Load(list.ReactByImgPath).Resize(300, 300).CenterCrop().Into(viewHolder.EmployeeImageView);
            }

            // For example, FirstName "Ann" and LastName "Lee" give "Ann Lee".
            var name = list.FirstName + " " + list.LastName;
            viewHolder.GivenByTextView.Text = name;

            // The reaction icon comes from the local database by the entry's ReactType. The image
            // may be set after this method has already returned to RecyclerView, once the lookup
            // completes.
            var getReactType = await App.Database.GetReactTypeAsync(list.ReactType);

            Picasso.With(_context).Load(getReactType.ReactTypeImgPath).Resize(300, 300).CenterCrop().Into(viewHolder.ReactImageView);
        }

        public override int ItemCount => _allReactList.Count;

        /// <summary>
        /// Looks up the row's views once, so later binds reuse them instead of calling FindViewById
        /// again.
        /// </summary>
        public class AdapteMyWallViewHolder : RecyclerView.ViewHolder
        {
            public RoundedImageView EmployeeImageView { get; set; }
            public TextView EmployeeNameTextView { get; set; }
            public TextView GivenByTextView { get; set; }
            public ImageView ReactImageView { get; set; }

            public AdapteMyWallViewHolder(View itemView) : base(itemView)
            {
                EmployeeImageView = itemView.FindViewById<RoundedImageView>(Resource.Id.EmployeeImageView);
                EmployeeNameTextView = itemView.FindViewById<TextView>(Resource.Id.EmployeeNameTextView);
                GivenByTextView = itemView.FindViewById<TextView>(Resource.Id.GivenByTextView);
                ReactImageView = itemView.FindViewById<ImageView>(Resource.Id.ReactImageView);
            }
        }
    }
}
