/*
 * Gives every RecyclerView item the same inset on all four sides, given either as raw pixels or as
 * a dimension resource. Neighbouring items end up twice the offset apart; for example, 8 px per
 * side gives a 16 px gap.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using static AndroidX.RecyclerView.Widget.RecyclerView;

namespace Trigger.Droid
{
    public class ItemOffsetDecoration : RecyclerView.ItemDecoration
    {

        private int mItemOffset;

        public ItemOffsetDecoration(int itemOffset)
        {
            mItemOffset = itemOffset;
        }

        public ItemOffsetDecoration(Context context, int itemOffsetId)
        {
            mItemOffset = context.Resources.GetDimensionPixelSize(itemOffsetId);
        }
        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            base.GetItemOffsets(outRect, view, parent, state);
            outRect.Set(mItemOffset, mItemOffset, mItemOffset, mItemOffset);
        }
    }
}
