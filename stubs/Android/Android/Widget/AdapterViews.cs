// Stand-in for Mono.Android's adapter views (AdapterView, ListView, Spinner,
// ExpandableListView): they build one child view per item from their adapter (GetView), so
// the rows are real views; item clicks and selections raise their events.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public abstract class AdapterView : ViewGroup
    {
        public const int InvalidPosition = -1;

        protected AdapterView(Context context)
            : base(context)
        {
        }

        protected AdapterView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        protected AdapterView(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
        }

        IOnItemSelectedListener selectedListener;
        IOnItemClickListener clickListener;

        public IOnItemSelectedListener OnItemSelectedListener
        {
            get => selectedListener;
            set => selectedListener = value;
        }

        /// <summary>
        /// ItemSelected handlers go through OnItemSelectedListener, as in Xamarin.
        /// </summary>
        public event EventHandler<ItemSelectedEventArgs> ItemSelected
        {
            add
            {
                if (!(selectedListener is SelectedDispatcher d))
                    selectedListener = d = new SelectedDispatcher();
                d.Selected += value;
            }
            remove
            {
                if (selectedListener is SelectedDispatcher d)
                    d.Selected -= value;
            }
        }

        public event EventHandler<ItemClickEventArgs> ItemClick
        {
            add
            {
                if (!(clickListener is ClickDispatcher d))
                    clickListener = d = new ClickDispatcher();
                d.Click += value;
            }
            remove
            {
                if (clickListener is ClickDispatcher d)
                    d.Click -= value;
            }
        }

        public abstract int Count { get; }

        public abstract Java.Lang.Object GetItemAtPosition(int position);

        public abstract long GetItemIdAtPosition(int position);

        /// <summary>
        /// A tap on the item at this position.
        /// </summary>
        public bool PerformItemClick(View view, int position, long id)
        {
            if (clickListener == null)
                return false;
            clickListener.OnItemClick(this, view, position, id);
            return true;
        }

        sealed class SelectedDispatcher : Java.Lang.Object, IOnItemSelectedListener
        {
            public EventHandler<ItemSelectedEventArgs> Selected;

            public void OnItemSelected(AdapterView parent, View view, int position, long id)
            {
                // Only the parent and position reach the handlers, because Xamarin's
                // ItemSelectedEventArgs also carries the view and id, which this stub drops.
                Selected?.Invoke(parent, new ItemSelectedEventArgs(parent, position));
            }

            /// <summary>
            /// Nothing is raised here, since this stub has no NothingSelected event, unlike
            /// Xamarin's AdapterView.
            /// </summary>
            public void OnNothingSelected(AdapterView parent)
            {
            }
        }

        sealed class ClickDispatcher : Java.Lang.Object, IOnItemClickListener
        {
            public EventHandler<ItemClickEventArgs> Click;

            public void OnItemClick(AdapterView parent, View view, int position, long id)
            {
                // As with selection, the view and id that Xamarin's ItemClickEventArgs carries are
                // dropped here.
                Click?.Invoke(parent, new ItemClickEventArgs(parent, position));
            }
        }

        public interface IOnItemSelectedListener : IJavaObject
        {
            void OnItemSelected(AdapterView parent, View view, int position, long id);

            void OnNothingSelected(AdapterView parent);
        }

        public interface IOnItemClickListener : IJavaObject
        {
            void OnItemClick(AdapterView parent, View view, int position, long id);
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, int position)
            {
                Parent = parent;
                Position = position;
            }

            public AdapterView Parent { get; }

            public int Position { get; }
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, int position)
            {
                Parent = parent;
                Position = position;
            }

            public AdapterView Parent { get; }

            public int Position { get; }
        }
    }

    public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        T adapter;

        protected AdapterView(Context context)
            : base(context)
        {
        }

        protected AdapterView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        protected AdapterView(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
        }

        public virtual T Adapter
        {
            get => adapter;
            set
            {
                adapter = value;
                OnDataChanged();
            }
        }

        public override int Count => adapter?.Count ?? 0;

        public override Java.Lang.Object GetItemAtPosition(int position)
        {
            // A position at or past Count gives null here, while Android checks only for a missing
            // adapter and a negative position and passes larger ones on to the adapter.
            return adapter == null || position < 0 || position >= adapter.Count ? null : adapter.GetItem(position);
        }

        public override long GetItemIdAtPosition(int position)
        {
            return adapter == null || position < 0 || position >= adapter.Count ? long.MinValue : adapter.GetItemId(position);
        }

        internal abstract void OnDataChanged();
    }

    /// <summary>
    /// A vertical list: one child per item, made by the adapter's GetView.
    /// </summary>
    public class ListView : AdapterView<IListAdapter>
    {
        public ListView(Context context)
            : base(context)
        {
        }

        public ListView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        internal override void OnDataChanged()
        {
            RemoveAllViews();
            IListAdapter adapter = Adapter;
            if (adapter == null)
                return;
            // Every row is built at once with no recycled convertView, whereas Android builds only
            // the rows on screen and passes recycled ones back in.
            for (int i = 0; i < adapter.Count; i++)
                AddView(adapter.GetView(i, null, this));
        }
    }

    /// <summary>
    /// Shows its selected item (child 0, made by the adapter's GetView); a change of selection is
    /// reported to OnItemSelectedListener on the UI thread's next turn, as Android's layout pass does
    /// (which also reports the first item once an adapter is set).
    /// </summary>
    public class Spinner : AdapterView<ISpinnerAdapter>
    {
        int selected = InvalidPosition;
        int reported = InvalidPosition;
        bool checkPosted;

        public Spinner(Context context)
            : base(context)
        {
        }

        public Spinner(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public Spinner(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
        }

        /// <summary>
        /// A new adapter starts at its first item, as Android's AbsSpinner.setAdapter does.
        /// </summary>
        public override ISpinnerAdapter Adapter
        {
            get => base.Adapter;
            set
            {
                selected = InvalidPosition;
                base.Adapter = value;
            }
        }

        public int SelectedItemPosition => selected;

        public long SelectedItemId => GetItemIdAtPosition(selected);

        public Java.Lang.Object SelectedItem => GetItemAtPosition(selected);

        public View SelectedView => GetChildAt(0);

        public virtual void SetSelection(int position)
        {
            SetSelection(position, false);
        }

        public virtual void SetSelection(int position, bool animate)
        {
            if (position < 0 || position >= Count)
                return;
            selected = position;
            ShowSelected();
            PostCheck();
        }

        /// <summary>
        /// The items a user can pick from the drop-down (the adapter's drop-down views).
        /// </summary>
        internal IEnumerable<View> DropDownViews()
        {
            ISpinnerAdapter adapter = Adapter;
            for (int i = 0; i < Count; i++)
                yield return adapter.GetDropDownView(i, null, this);
        }

        internal override void OnDataChanged()
        {
            if (Count == 0)
                selected = InvalidPosition;
            else if (selected < 0 || selected >= Count)
                selected = 0;
            ShowSelected();
            PostCheck();
        }

        void ShowSelected()
        {
            RemoveAllViews();
            if (selected >= 0 && Adapter != null)
                AddView(Adapter.GetView(selected, null, this));
        }

        void PostCheck()
        {
            if (checkPosted)
                return;
            checkPosted = true;
            new Handler().Post(() =>
            {
                checkPosted = false;
                if (selected == reported)
                    return;
                reported = selected;
                if (selected == InvalidPosition)
                    OnItemSelectedListener?.OnNothingSelected(this);
                else
                    OnItemSelectedListener?.OnItemSelected(this, SelectedView, selected, SelectedItemId);
            });
        }

        internal override void ApplyAttributes(XmlAttributeSet attrs)
        {
            base.ApplyAttributes(attrs);
            string entries = attrs.Get("entries");
            if (entries != null)
            {
                var items = Context.Resources.GetStringArray(Android.Content.Res.ResourceTable.Reference(entries));
                Adapter = new ArrayAdapter<string>(Context, Android.Resource.Layout.SimpleSpinnerItem, items);
            }
        }
    }

    /// <summary>
    /// Groups, each followed by its children while expanded; tapping a group toggles it.
    /// </summary>
    public class ExpandableListView : ListView
    {
        IExpandableListAdapter adapter;
        readonly HashSet<int> expanded = new HashSet<int>();
        readonly List<(int group, int child)> rows = new List<(int group, int child)>();

        public ExpandableListView(Context context)
            : base(context)
        {
        }

        public ExpandableListView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public void SetAdapter(IExpandableListAdapter adapter)
        {
            this.adapter = adapter;
            expanded.Clear();
            if (adapter is BaseExpandableListAdapter b)
                b.Observers.Add(() => { if (this.adapter == b) Rebuild(); });
            Rebuild();
        }

        public bool IsGroupExpanded(int groupPosition) => expanded.Contains(groupPosition);

        public bool ExpandGroup(int groupPosition)
        {
            if (!expanded.Add(groupPosition))
                return false;
            Rebuild();
            return true;
        }

        public bool CollapseGroup(int groupPosition)
        {
            if (!expanded.Remove(groupPosition))
                return false;
            Rebuild();
            return true;
        }

        /// <summary>
        /// A tap on the row at this flat position: a group's row opens or closes the group.
        /// </summary>
        internal void ClickRow(int flatPosition)
        {
            var (group, child) = rows[flatPosition];
            if (child >= 0)
                return;
            if (IsGroupExpanded(group))
                CollapseGroup(group);
            else
                ExpandGroup(group);
        }

        internal override void OnDataChanged()
        {
            if (adapter == null)
                base.OnDataChanged();
            else
                Rebuild();
        }

        void Rebuild()
        {
            RemoveAllViews();
            rows.Clear();
            if (adapter == null)
                return;
            for (int g = 0; g < adapter.GroupCount; g++)
            {
                bool open = expanded.Contains(g);
                AddView(adapter.GetGroupView(g, open, null, this));
                rows.Add((g, -1));
                if (!open)
                    continue;
                int count = adapter.GetChildrenCount(g);
                for (int c = 0; c < count; c++)
                {
                    AddView(adapter.GetChildView(g, c, c == count - 1, null, this));
                    rows.Add((g, c));
                }
            }
        }
    }
}
