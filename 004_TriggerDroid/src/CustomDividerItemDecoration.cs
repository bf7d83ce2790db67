/*
 * Draws list dividers over a RecyclerView after its items are drawn. Horizontal mode draws a line
 * under each visible item, vertical mode draws one to the right of each, and any other orientation
 * value draws both. Each pass walks the currently attached children and skips the last one.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace Trigger.Droid
{
    public class CustomDividerItemDecoration : RecyclerView.ItemDecoration
    {
        private readonly Drawable mDivider;
        public const int Horizontal = 0;
        public const int Vertical = 1;
        public const int Grid = 2;
        private readonly int orientation;
        /// <summary>
        /// This is null when the orientation constructor is used; DrawHorizontal then takes display
        /// metrics from the RecyclerView's own context.
        /// </summary>
        private readonly Context context;

        public CustomDividerItemDecoration(Context context, Drawable divider)
        {
            this.context = context;
            mDivider = divider;
            // This constructor always gives horizontal dividers.
            orientation = Horizontal;
        }

        public CustomDividerItemDecoration(Drawable divider, int orientation)
        {
            mDivider = divider;
            this.orientation = orientation;
        }

        public override void OnDrawOver(Canvas c, RecyclerView parent, RecyclerView.State state)
        {
            if (orientation == Vertical)
            {
                DrawVertical(c, parent);
            }
            else if (orientation == Horizontal)
            {
                DrawHorizontal(c, parent);
            }
            else
            {
                DrawHorizontal(c, parent);
                DrawVertical(c, parent);
            }
        }

        private void DrawVertical(Canvas c, RecyclerView parent)
        {
            var top = parent.PaddingTop;
            var bottom = parent.Height - parent.PaddingBottom;

            var childCount = parent.ChildCount;
            // The loop stops one short of the child count, so the last attached item gets no
            // divider; each line spans the parent's padded height.
            for (var i = 0; i < childCount - 1; i++)
            {
                var child = parent.GetChildAt(i);
                // Item layout params must be margin params or this cast throws; the margin places
                // the line beyond the child's outer edge.
                var param = (ViewGroup.MarginLayoutParams)child.LayoutParameters;
                var left = child.Right + param.RightMargin;
                var right = left + mDivider.IntrinsicWidth;

                mDivider.SetBounds(left, top, right, bottom);
                mDivider.Draw(c);
            }
        }

        private void DrawHorizontal(Canvas c, RecyclerView parent)
        {
            // 72f image size
            var display = (context ?? parent.Context).Resources.DisplayMetrics;
            // Lines start 72 dp from the left, converted to pixels for this screen: at density 2.0
            // that is 144 px.
            var left = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 72, display);

            var right = parent.Width - parent.PaddingRight;

            var childCount = parent.ChildCount;
            for (var i = 0; i < childCount - 1; i++)
            {
                var child = parent.GetChildAt(i);
                var param = (ViewGroup.MarginLayoutParams)child.LayoutParameters;
                // Each line sits just below the child's bottom margin and is as tall as the
                // drawable's intrinsic height.
                var top = child.Bottom + param.BottomMargin;
                var bottom = top + mDivider.IntrinsicHeight;

                mDivider.SetBounds(left, top, right, bottom);
                mDivider.Draw(c);
            }
        }
    }
}
