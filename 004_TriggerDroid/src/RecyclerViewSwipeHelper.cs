/*
 * Describes the buttons that a swipe reveals beneath a list row. The activity, the list, the
 * button width and the top layout height are fixed when the helper is built. A subclass adds each
 * row's buttons to a list that it is handed. Each UnderlayButton carries its look and hands a
 * press on to the listener it was built with.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;

namespace Trigger.Droid
{
    /// <summary>
    /// Base of a swipe that uncovers buttons under a row. The subclass says which buttons a row
    /// gets; pressing one tells its listener the row's position.
    /// </summary>
    public abstract class RecyclerViewSwipeHelper
    {
        private readonly FragmentActivity _activity;
        private readonly RecyclerView _recyclerView;
        private readonly int _buttonWidth;
        private readonly int _topLayoutHeight;

        /// <summary>
        /// Stores its four arguments as given, with no checks on null or range.
        /// </summary>
        protected RecyclerViewSwipeHelper(FragmentActivity activity, RecyclerView recyclerView, int buttonWidth, int topLayoutHeight)
        {
            _activity = activity;
            _recyclerView = recyclerView;
            _buttonWidth = buttonWidth;
            _topLayoutHeight = topLayoutHeight;
        }

        /// <summary>
        /// The list is passed in, so an implementer appends the row's buttons to it rather than
        /// returning a new list.
        /// </summary>
        public abstract void InstantiateUnderlayButton(RecyclerView.ViewHolder viewHolder, List<UnderlayButton> buttonList);

        /// <summary>
        /// Every visible property is set once in the constructor and is read-only; the listener
        /// stays private, so a press reaches it only through OnClick.
        /// </summary>
        public class UnderlayButton
        {
            public Context Context { get; }
            public string Text { get; }
            public int ImageResId { get; }
            public int TextSize { get; }
            public Bitmap Bitmap { get; }
            public int Color { get; }
            private readonly IUnderlayButtonClickListener _clickListener;

            public UnderlayButton(Context context, string text, int imageResId, int textSize, Bitmap bitmap, int color, IUnderlayButtonClickListener clickListener)
            {
                Context = context;
                Text = text;
                ImageResId = imageResId;
                TextSize = textSize;
                Bitmap = bitmap;
                Color = color;
                _clickListener = clickListener;
            }

            /// <summary>
            /// Hands the row position to the listener without any guard, so a null listener throws
            /// here.
            /// </summary>
            public void OnClick(int position)
            {
                _clickListener.OnClick(position);
            }
        }
    }
}
