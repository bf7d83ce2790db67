// Stand-in for Xamarin.AndroidX.Fragment's FragmentPagerAdapter: a pager adapter whose pages are
// fragments (GetItem), added to the pager's fragment manager with the pager as their container.
// A page that leaves the pager's range loses its view.
using Android.Views;
using AndroidX.ViewPager.Widget;

namespace AndroidX.Fragment.App
{
    public abstract class FragmentPagerAdapter : PagerAdapter
    {
        public const int BehaviorSetUserVisibleHint = 0;

        readonly FragmentManager manager;

        protected FragmentPagerAdapter(FragmentManager fm)
            : this(fm, BehaviorSetUserVisibleHint)
        {
        }

        /// <summary>
        /// In this stub the behavior argument is ignored. In AndroidX it decides whether pages
        /// other than the current one are held at STARTED.
        /// </summary>
        protected FragmentPagerAdapter(FragmentManager fm, int behavior)
        {
            manager = fm;
        }

        public abstract Fragment GetItem(int position);

        public virtual long GetItemId(int position)
        {
            return position;
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            string tag = "android:switcher:" + container.Id + ":" + GetItemId(position);
            Fragment fragment = manager.FindFragmentByTag(tag);
            if (fragment != null)
            {
                fragment.IsDetached = false;
                FragmentManager.MoveToState(fragment, manager.HostState);
                if (fragment.View != null && fragment.View.Parent == null)
                    container.AddView(fragment.View);
                return fragment;
            }
            fragment = GetItem(position);
            // This commits at once, whereas AndroidX batches the add until FinishUpdate.
            manager.BeginTransaction().Add(container, fragment, tag).CommitNow();
            return fragment;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            var fragment = (Fragment)@object;
            fragment.IsDetached = true;
            FragmentManager.MoveToState(fragment, Fragment.Created);
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object @object)
        {
            return ((Fragment)@object).View == view;
        }
    }
}
