/*
 * Event data carrying a list position and an ImageView.
 */
using System;
using Android.Widget;

namespace Trigger.Droid
{
    public class ExpandEventArgs : EventArgs
    {
        public int position { get; set; }
        public ImageView imageView { get; set; }
    }
}
