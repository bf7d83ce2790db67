// Stand-in for Mono.Android's Android.Views.MotionEvent: a touch event (the host's tap is a
// down/up pair at the view).
using System;

namespace Android.Views
{
    public sealed class MotionEvent : Java.Lang.Object
    {
        MotionEvent(MotionEventActions action, float x, float y)
        {
            Action = action;
            RawX = x;
            RawY = y;
        }

        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState)
        {
            return new MotionEvent(action, x, y);
        }

        public MotionEventActions Action { get; }

        public float RawX { get; }

        public float RawY { get; }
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
