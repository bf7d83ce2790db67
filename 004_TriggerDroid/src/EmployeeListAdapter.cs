/*
 * Binds a flat list that mixes employee group rows and their child rows into a RecyclerView.
 * GetItemViewType reads each entry's item type. A type of 0 gets a group holder and any other
 * value a child holder, and OnBindViewHolder casts the entry at the same position to the matching
 * data class. The list is the caller's own instance, read in place, so the caller changes it and
 * then notifies the adapter. Clicks are not handled here: each holder forwards its current adapter
 * position, and for child actions an action value, to the IEmployeeClickListener.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using ImageViews.Rounded;
using Square.Picasso;

namespace Trigger.Droid
{
    /// <summary>
    /// Rows of the employee list: an employee's group row (name, job title, photo or initials)
    /// and, below it while expanded, the child row with the configured columns, the salary and the
    /// dashboard button. GetItemType tells the two apart.
    /// </summary>
    public class EmployeeListAdapter : RecyclerView.Adapter
    {
        readonly Context _context;
        /// <summary>
        /// Kept by reference, so inserts and removals made by the owner appear here after a notify
        /// call.
        /// </summary>
        readonly List<DataType> _employeeList;
        readonly IEmployeeClickListener _employeeClickListener;

        public EmployeeListAdapter(Context context, List<DataType> employeeList, IEmployeeClickListener employeeClickListener)
        {
            _context = context;
            _employeeList = employeeList;
            _employeeClickListener = employeeClickListener;
        }

        public override int ItemCount => _employeeList.Count;

        public override int GetItemViewType(int position)
        {
            return _employeeList[position].GetItemType();
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Only 0 means a group row; every other view type inflates the child layout.
            if (viewType == 0)
            {
                View groupView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.row_employee_group, parent, false);
                return new EmployeeGroupViewHolder(groupView, _employeeClickListener);
            }
            View childView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.row_employee_child, parent, false);
            return new EmployeeChildViewHolder(childView, _employeeClickListener);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is EmployeeGroupViewHolder groupHolder)
            {
                // The holder type was chosen from this position's item type, so the entry here is
                // a group.
                var group = (EmployeeDataGroup)_employeeList[position];
                groupHolder.NameTextView.Text = string.Join(" ", group.FirstName, group.LastName);
                groupHolder.DesignationTextView.Text = group.JobTitle;
                // The initials cover the photo when there is none.
                groupHolder.InitialsTextView.Text = NameUtility.Initials(group.FirstName, group.LastName);
                if (string.IsNullOrEmpty(group.EmpImgPath))
                {
                    // Holders are recycled, so any load still pending for the previous employee is
                    // cancelled and its bitmap cleared; otherwise another employee's photo could
                    // land in this row.
                    Picasso.With(_context).CancelRequest(groupHolder.ProfileImageView);
                    groupHolder.ProfileImageView.SetImageDrawable(null);
                    groupHolder.InitialsTextView.Visibility = ViewStates.Visible;
                }
                else
                {
                    groupHolder.InitialsTextView.Visibility = ViewStates.Gone;
                    // Decodes at 300 by 300 pixels and crops to fill the rounded view; the
                    // initials were hidden first so they do not show over the photo.
                    Picasso.With(_context).Load(group.EmpImgPath).Resize(300, 300).CenterCrop().Into(groupHolder.ProfileImageView);
                }
                // Set in both states because a recycled holder may still carry another group's
                // rotation.
                groupHolder.ExpandImageView.Rotation = group.IsExpand ? 180 : 0;
            }
            else if (holder is EmployeeChildViewHolder childHolder)
            {
                var child = (EmployeeDataChild)_employeeList[position];
                // A missing dictionary counts as no columns; the pairs are taken in the
                // dictionary's enumeration order.
                var columns = (child.Columns ?? new Dictionary<string, string>()).ToList();
                // The layout has seven slots. With three columns, slots 0 to 2 are filled and 3 to
                // 6 hidden, and columns past the seventh are not shown.
                for (int i = 0; i < childHolder.TitleTextViews.Length; i++)
                {
                    bool hasColumn = i < columns.Count;
                    childHolder.TitleTextViews[i].Visibility = hasColumn ? ViewStates.Visible : ViewStates.Gone;
                    childHolder.ValueTextViews[i].Visibility = hasColumn ? ViewStates.Visible : ViewStates.Gone;
                    // Every slot's trend icon is hidden first, so a recycled row never keeps
                    // another employee's icon.
                    childHolder.TrendingImageViews[i].Visibility = ViewStates.Gone;
                    if (!hasColumn)
                    {
                        continue;
                    }
                    childHolder.TitleTextViews[i].Text = columns[i].Key;
                    // The trend is shown as its coloured dot, as in the filter's trend spinner.
                    bool isTrending = columns[i].Key == ConfigColunmn.Trending;
                    // A column is treated as the trend only when its title equals
                    // ConfigColunmn.Trending; its value then shows as the enum name.
                    childHolder.ValueTextViews[i].Text = isTrending ? GetTrendingName(columns[i].Value) : columns[i].Value;
                    if (isTrending)
                    {
                        childHolder.TrendingImageViews[i].Visibility = ViewStates.Visible;
                        childHolder.TrendingImageViews[i].SetImageResource(GetTrendingDrawable(columns[i].Value));
                    }
                }
                // US separators without a currency sign, e.g. 98000 shows as "98,000".
                childHolder.SalaryTextView.Text = child.CurrentSalary.ToString("#,0", new CultureInfo("en-US"));
            }
        }

        static string GetTrendingName(string trending)
        {
            // "2" becomes the name Trending defines for 2. Text that is not a number, or a number
            // the enum does not define, gives an empty string.
            return int.TryParse(trending, out int value) && Enum.IsDefined(typeof(Trending), value) ? ((Trending)value).ToString() : string.Empty;
        }

        static int GetTrendingDrawable(string trending)
        {
            // Only "1", "2" and "3" map to a dot; any other value returns 0, which names no
            // drawable.
            switch (trending)
            {
                case "1":
                    return Resource.Drawable.blue_point;
                case "2":
                    return Resource.Drawable.green_point;
                case "3":
                    return Resource.Drawable.red_point;
                default:
                    return 0;
            }
        }

        public class EmployeeGroupViewHolder : RecyclerView.ViewHolder
        {
            public RoundedImageView ProfileImageView { get; set; }
            public TextView InitialsTextView { get; set; }
            public TextView NameTextView { get; set; }
            public TextView DesignationTextView { get; set; }
            public ImageView ExpandImageView { get; set; }

            public EmployeeGroupViewHolder(View itemView, IEmployeeClickListener employeeClickListener) : base(itemView)
            {
                ProfileImageView = itemView.FindViewById<RoundedImageView>(Resource.Id.profileImageView);
                InitialsTextView = itemView.FindViewById<TextView>(Resource.Id.nameTextView);
                NameTextView = itemView.FindViewById<TextView>(Resource.Id.textViewEmpName);
                DesignationTextView = itemView.FindViewById<TextView>(Resource.Id.textViewDesignation);
                ExpandImageView = itemView.FindViewById<ImageView>(Resource.Id.imageViewExpand);
                // The whole row toggles, as a tap on the arrow does.
                itemView.Click += (sender, e) => employeeClickListener.OnExpandClick(AbsoluteAdapterPosition);
            }
        }

        public class EmployeeChildViewHolder : RecyclerView.ViewHolder
        {
            public TextView[] TitleTextViews { get; set; }
            public TextView[] ValueTextViews { get; set; }
            public ImageView[] TrendingImageViews { get; set; }
            public TextView SalaryTextView { get; set; }

            public EmployeeChildViewHolder(View itemView, IEmployeeClickListener employeeClickListener) : base(itemView)
            {
                // Three parallel arrays of seven views; index i in each refers to the same column
                // slot.
                TitleTextViews = new[] { Resource.Id.textviewTitle1, Resource.Id.textviewTitle2, Resource.Id.textviewTitle3, Resource.Id.textviewTitle4,
                    Resource.Id.textviewTitle5, Resource.Id.textviewTitle6, Resource.Id.textviewTitle7 }.Select(id => itemView.FindViewById<TextView>(id)).ToArray();
                ValueTextViews = new[] { Resource.Id.textViewValue1, Resource.Id.textViewValue2, Resource.Id.textViewValue3, Resource.Id.textViewValue4,
                    Resource.Id.textViewValue5, Resource.Id.textViewValue6, Resource.Id.textViewValue7 }.Select(id => itemView.FindViewById<TextView>(id)).ToArray();
                TrendingImageViews = new[] { Resource.Id.trendingImageView1, Resource.Id.trendingImageView2, Resource.Id.trendingImageView3, Resource.Id.trendingImageView4,
                    Resource.Id.trendingImageView5, Resource.Id.trendingImageView6, Resource.Id.trendingImageView7 }.Select(id => itemView.FindViewById<ImageView>(id)).ToArray();
                SalaryTextView = itemView.FindViewById<TextView>(Resource.Id.textViewCurrentSalary);
                // AbsoluteAdapterPosition is read at click time, so it stays correct after rows
                // above are inserted or removed. Both actions report the child row's position, and
                // the listener finds the employee in the row just above.
                itemView.FindViewById<LinearLayout>(Resource.Id.linearLayoutEditSalary).Click += (sender, e) =>
                    employeeClickListener.OnActionClick(AbsoluteAdapterPosition, EnumEmployeeList.EditSalary);
                itemView.FindViewById<Button>(Resource.Id.buttonEmployeeDashboard).Click += (sender, e) =>
                    employeeClickListener.OnActionClick(AbsoluteAdapterPosition, EnumEmployeeList.EmployeeDashboard);
            }
        }

        /// <summary>
        /// Implemented by the list's owner, which changes the list on an expand and opens a screen
        /// or dialog on an action.
        /// </summary>
        public interface IEmployeeClickListener
        {
            void OnExpandClick(int position);
            void OnActionClick(int position, EnumEmployeeList action);
        }
    }
}
