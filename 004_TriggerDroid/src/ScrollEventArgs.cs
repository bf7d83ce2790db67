/*
 * Event data for a scroll, carrying the first visible item index.
 */
using System;

namespace Trigger.Droid
{
    public class ScrollEventArgs : EventArgs
    {
        public int FirstVisibleItem { get; set; }
    }
}
