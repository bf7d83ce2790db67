// Stand-in for Xamarin.Google.Android.Material's TabLayout: a row of tabs (each a real view the
// host can tap), one selected at a time, raising TabSelected (TabReselected for the tab already selected).
// SetupWithViewPager makes one tab per pager page and keeps tab and page in step.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager.Widget;

namespace Google.Android.Material.Tabs
{
    public class TabLayout : HorizontalScrollView
    {
        readonly List<Tab> tabs = new List<Tab>();
        Tab selected;
        ViewPager pager;

        public TabLayout(Context context) : base(context) { }
        public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public int TabCount => tabs.Count;

        public int SelectedTabPosition => selected?.Position ?? -1;

        public event EventHandler<TabSelectedEventArgs> TabSelected;

        public event EventHandler<TabReselectedEventArgs> TabReselected;

        public Tab NewTab()
        {
            return new Tab(this);
        }

        public void AddTab(Tab tab)
        {
            AddTab(tab, tabs.Count == 0);
        }

        public void AddTab(Tab tab, bool setSelected)
        {
            tabs.Add(tab);
            base.AddView(tab.View, -1);
            if (setSelected)
                SelectTab(tab);
        }

        public Tab GetTabAt(int index)
        {
            return index >= 0 && index < tabs.Count ? tabs[index] : null;
        }

        public void RemoveAllTabs()
        {
            foreach (Tab t in tabs)
                RemoveView(t.View);
            tabs.Clear();
            selected = null;
        }

        /// <summary>
        /// A &lt;TabItem&gt; in the layout becomes a tab.
        /// </summary>
        public override void AddView(View child, int index)
        {
            // Any other child is added to the scroll view as it is, whereas Material's TabLayout
            // throws IllegalArgumentException because it allows only TabItem children.
            if (child is TabItem item)
                AddTab(NewTab().SetText(item.Text));
            else
                base.AddView(child, index);
        }

        /// <summary>
        /// One tab per page of the pager's adapter; choosing a tab turns the page and turning the
        /// page chooses the tab.
        /// </summary>
        public void SetupWithViewPager(ViewPager viewPager)
        {
            pager = viewPager;
            // A null pager only clears the link and leaves the tabs already made; Material's
            // TabLayout removes them.
            if (viewPager == null)
                return;
            viewPager.PageSelected += (s, e) =>
            {
                if (pager == viewPager && e.Position < tabs.Count && selected?.Position != e.Position)
                    SelectTab(tabs[e.Position]);
            };
            viewPager.AdapterChanged += (s, e) => { if (pager == viewPager) PopulateFromPager(); };
            PopulateFromPager();
        }

        void PopulateFromPager()
        {
            RemoveAllTabs();
            PagerAdapter adapter = pager.Adapter;
            if (adapter == null)
                return;
            for (int i = 0; i < adapter.Count; i++)
                AddTab(NewTab().SetText(adapter.GetPageTitleFormatted(i)?.ToString()), false);
            if (tabs.Count > 0)
                SelectTab(tabs[Math.Min(pager.CurrentItem, tabs.Count - 1)]);
        }

        internal void SelectTab(Tab tab)
        {
            if (tab == selected)
            {
                TabReselected?.Invoke(this, new TabReselectedEventArgs(tab));
                return;
            }
            Tab old = selected;
            selected = tab;
            // The tab losing selection raises no event here; Material's TabLayout reports it to
            // its listeners as unselected before it reports the newly selected tab.
            if (old != null)
                old.View.Selected = false;
            if (tab != null)
            {
                tab.View.Selected = true;
                TabSelected?.Invoke(this, new TabSelectedEventArgs(tab));
                if (pager != null && pager.CurrentItem != tab.Position)
                    pager.CurrentItem = tab.Position;
            }
        }

        public class Tab : Java.Lang.Object
        {
            readonly TabLayout parent;

            internal Tab(TabLayout parent)
            {
                this.parent = parent;
                View = new TabView(parent.Context, this);
            }

            /// <summary>
            /// The tab's own view (its text and custom view); tapping it selects the tab.
            /// </summary>
            public TabView View { get; }

            public string Text
            {
                get => View.Label.Text;
                set => View.Label.Text = value;
            }

            public View CustomView { get; private set; }

            public int Position => parent.tabs.IndexOf(this);

            public bool IsSelected => parent.selected == this;

            public Tab SetText(string text)
            {
                Text = text;
                return this;
            }

            public Tab SetText(int resId)
            {
                return SetText(parent.Context.GetString(resId));
            }

            public Tab SetCustomView(View view)
            {
                if (CustomView != null)
                    View.RemoveView(CustomView);
                CustomView = view;
                if (view != null)
                {
                    (view.Parent as ViewGroup)?.RemoveView(view);
                    View.AddView(view);
                }
                View.Label.Visibility = view == null ? ViewStates.Visible : ViewStates.Gone;
                return this;
            }

            public void Select()
            {
                parent.SelectTab(this);
            }
        }

        public class TabView : LinearLayout
        {
            internal TabView(Context context, Tab tab)
                : base(context)
            {
                Label = new TextView(context);
                AddView(Label);
                Click += (s, e) => tab.Select();
            }

            internal TextView Label { get; }
        }

        public class TabSelectedEventArgs : EventArgs
        {
            public TabSelectedEventArgs(Tab tab)
            {
                Tab = tab;
            }

            public Tab Tab { get; }
        }

        public class TabReselectedEventArgs : EventArgs
        {
            public TabReselectedEventArgs(Tab tab)
            {
                Tab = tab;
            }

            public Tab Tab { get; }
        }
    }

    /// <summary>
    /// A tab declared in a layout (&lt;TabItem android:text="..."/&gt;).
    /// </summary>
    public class TabItem : View
    {
        public TabItem(Context context) : base(context) { }
        public TabItem(Context context, IAttributeSet attrs) : base(context, attrs) { }

        internal string Text { get; private set; }

        internal override void ApplyAttributes(XmlAttributeSet attrs)
        {
            base.ApplyAttributes(attrs);
            // Only the text is read; Material's TabItem also takes android:icon and android:layout
            // for the tab.
            string text = attrs.Get("text");
            if (text != null)
                Text = global::Android.Content.Res.ResourceTable.ResolveText(text);
        }
    }
}
