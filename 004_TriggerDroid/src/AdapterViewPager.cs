/*
 * Supplies a fragment pager with fragments in the order they were passed to AddFrag, so page n is
 * the nth fragment added.
 */
using System.Collections.Generic;

using AndroidX.Fragment.App;

namespace Trigger.Droid
{ 
    public class AdapterViewPager : FragmentPagerAdapter
    {
        public List<AndroidX.Fragment.App.Fragment> FragmentList { get; set; }
        public AdapterViewPager(FragmentManager fm) : base(fm)
        {
            FragmentList = new List<AndroidX.Fragment.App.Fragment>();
        }

        public override int Count => FragmentList.Count;

        /// <summary>
        /// Returns the stored instance, so the list must hold an entry for every position below
        /// Count.
        /// </summary>
        public override AndroidX.Fragment.App.Fragment GetItem(int position)
        {
            return FragmentList[position];
        }
        public void AddFrag(AndroidX.Fragment.App.Fragment fragment)
        {
            FragmentList.Add(fragment);
        }
    }
}
