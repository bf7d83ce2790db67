/*
 * Turns RecyclerView scroll callbacks into a load-more signal. On each OnScrolled call it asks the
 * LinearLayoutManager given at construction where the visible window sits. Once that window
 * reaches the adapter's item count, it raises LoadMoreEvent.
 */
using System;
using AndroidX.RecyclerView.Widget;

namespace Trigger.Droid
{
    /// <summary>
    /// Raises LoadMoreEvent whenever a scroll brings the last row into view.
    /// </summary>
    public class XamarinRecyclerViewOnScrollListener : RecyclerView.OnScrollListener
    {
        public event EventHandler<ScrollEventArgs> LoadMoreEvent;

        private readonly LinearLayoutManager _layoutManager;

        public XamarinRecyclerViewOnScrollListener(LinearLayoutManager layoutManager)
        {
            _layoutManager = layoutManager;
        }

        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            base.OnScrolled(recyclerView, dx, dy);
            var firstVisibleItem = _layoutManager.FindFirstVisibleItemPosition();
            // ChildCount is the number of rows laid out now. For example, 4 rows shown from
            // position 6 of 10 items gives 4 + 6 = 10 >= 10, so the event fires, and it fires
            // again on each further scroll while the end stays in view.
            if (_layoutManager.ChildCount + firstVisibleItem >= _layoutManager.ItemCount)
            {
                LoadMoreEvent?.Invoke(this, new ScrollEventArgs { FirstVisibleItem = firstVisibleItem });
            }
        }
    }
}
