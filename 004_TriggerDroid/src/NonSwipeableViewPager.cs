/*
 * A ViewPager whose swipe paging can be switched on or off at runtime; while off, it neither
 * intercepts nor handles touches, so swipes never change the page.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Trigger.Droid;

namespace Trigger.Droid
{
	public class NonSwipeableViewPager : AndroidX.ViewPager.Widget.ViewPager
    {
		bool enabled;

		public NonSwipeableViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			// Starts enabled, so it acts as a plain ViewPager until SetPagingEnabled(false) is
			// called.
			this.enabled = true;
		}

		public override bool OnTouchEvent(MotionEvent e)
		{
			// Short-circuit means the base handler never sees the event while disabled.
			return enabled && base.OnTouchEvent(e);
		}

		public override bool OnInterceptTouchEvent(MotionEvent ev)
		{
			return enabled && base.OnInterceptTouchEvent(ev);
		}

		public void SetPagingEnabled(bool enabled)
		{
			this.enabled = enabled;
		}
	}
}
