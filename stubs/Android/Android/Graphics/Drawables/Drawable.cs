// Stand-in for Mono.Android's Android.Graphics.Drawables: a drawable remembers the resource it
// came from; drawing does nothing.
using Android.Graphics;

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        internal Drawable(int resourceId)
        {
            ResourceId = resourceId;
        }

        internal int ResourceId { get; }

        public int IntrinsicWidth => 0;

        public int IntrinsicHeight => 0;

        public void SetBounds(int left, int top, int right, int bottom)
        {
        }

        public virtual void Draw(Canvas canvas)
        {
        }

        public void SetTint(int tintColor)
        {
        }

        public Drawable Mutate()
        {
            return this;
        }
    }
}
