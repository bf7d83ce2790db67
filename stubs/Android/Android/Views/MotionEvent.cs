// Stand-in for Mono.Android's Android.Views.MotionEvent: a touch event (the host's tap is a
// down/up pair at the view).
using System;

namespace Android.Views
{
    public sealed class MotionEvent : Java.Lang.Object
    {
        MotionEvent(MotionEventActions action)
        {
            Action = action;
        }

        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState)
        {
            return new MotionEvent(action);
        }

        public MotionEventActions Action { get; }
    }

    [Flags]
    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Mask = 255,
    }
}
