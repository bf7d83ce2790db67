// Stand-in for Mono.Android's list adapters (IAdapter, BaseAdapter, ArrayAdapter<T>,
// BaseExpandableListAdapter): an adapter view asks them for the count and for each item's view.
// NotifyDataSetChanged makes the views that show the adapter build their item views again.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
    public interface IAdapter : IJavaObject
    {
        int Count { get; }

        Java.Lang.Object GetItem(int position);

        long GetItemId(int position);

        View GetView(int position, View convertView, ViewGroup parent);
    }

    public interface IListAdapter : IAdapter
    {
        bool IsEnabled(int position);
    }

    public interface ISpinnerAdapter : IAdapter
    {
        View GetDropDownView(int position, View convertView, ViewGroup parent);
    }

    public interface IExpandableListAdapter : IJavaObject
    {
        int GroupCount { get; }

        int GetChildrenCount(int groupPosition);

        View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);

        View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
    }

    /// <summary>
    /// The adapter views showing an adapter, told when its data changes.
    /// </summary>
    internal sealed class DataSetObservers
    {
        readonly List<Action> observers = new List<Action>();

        public void Add(Action onChanged)
        {
            observers.Add(onChanged);
        }

        public void Notify()
        {
            foreach (Action a in observers.ToList())
                a();
        }
    }

    /// <summary>
    /// Unlike Android's BaseAdapter, this one has no NotifyDataSetChanged and no observers, so a
    /// ListView builds its rows from it only when its Adapter is set.
    /// </summary>
    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        protected BaseAdapter()
        {
        }

        public abstract int Count { get; }

        public abstract Java.Lang.Object GetItem(int position);

        public abstract long GetItemId(int position);

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            return GetView(position, convertView, parent);
        }

        public virtual bool IsEnabled(int position)
        {
            return true;
        }
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }

        public override Java.Lang.Object GetItem(int position)
        {
            return JavaObjectOf(this[position]);
        }

        internal static Java.Lang.Object JavaObjectOf(object value)
        {
            return value as Java.Lang.Object ?? (value == null ? null : new Java.Lang.String(value.ToString()));
        }
    }

    /// <summary>
    /// This stub has no Add, Insert, Remove or Clear, unlike Android's ArrayAdapter, so the adapter
    /// offers no way to change its items.
    /// </summary>
    public class ArrayAdapter : BaseAdapter
    {
        readonly int resource;
        readonly int fieldId;
        int dropDownResource;
        internal readonly List<object> Items;

        internal ArrayAdapter(Context context, int resource, int textViewResourceId, List<object> items)
        {
            Context = context;
            this.resource = resource;
            dropDownResource = resource;
            fieldId = textViewResourceId;
            Items = items;
        }

        public Context Context { get; }

        public override int Count => Items.Count;

        public override Java.Lang.Object GetItem(int position)
        {
            return BaseAdapter<object>.JavaObjectOf(Items[position]);
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public void SetDropDownViewResource(int resource)
        {
            dropDownResource = resource;
        }

        /// <summary>
        /// The item's view: the item layout with the item's text (ToString) in its TextView.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            return ItemView(resource, position, convertView, parent);
        }

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            return ItemView(dropDownResource, position, convertView, parent);
        }

        View ItemView(int layout, int position, View convertView, ViewGroup parent)
        {
            View view = convertView ?? LayoutInflater.From(Context).Inflate(layout, parent, false);
            TextView text = fieldId == 0 ? view as TextView : view.FindViewById<TextView>(fieldId);
            if (text == null)
                throw new InvalidOperationException("ArrayAdapter requires the resource ID to be a TextView");
            object item = Items[position];
            text.Text = item is Java.Lang.ICharSequence cs ? cs.ToString() : item?.ToString();
            return view;
        }
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects)
            : base(context, textViewResourceId, 0, objects.Cast<object>().ToList())
        {
        }

        public ArrayAdapter(Context context, int textViewResourceId, T[] objects)
            : base(context, textViewResourceId, 0, objects.Cast<object>().ToList())
        {
        }
    }

    public abstract class BaseExpandableListAdapter : Java.Lang.Object, IExpandableListAdapter
    {
        internal readonly DataSetObservers Observers = new DataSetObservers();

        public abstract int GroupCount { get; }

        public abstract bool HasStableIds { get; }

        public abstract Java.Lang.Object GetChild(int groupPosition, int childPosition);

        public abstract long GetChildId(int groupPosition, int childPosition);

        public abstract int GetChildrenCount(int groupPosition);

        public abstract View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);

        public abstract Java.Lang.Object GetGroup(int groupPosition);

        public abstract long GetGroupId(int groupPosition);

        public abstract View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);

        public abstract bool IsChildSelectable(int groupPosition, int childPosition);

        public virtual void NotifyDataSetChanged()
        {
            Observers.Notify();
        }
    }
}
