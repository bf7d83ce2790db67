using Android.Content;
using Android.Views;
using Android.Widget;

namespace Trigger.Droid
{
    public static class TooltipUtility
    {
        /// <summary>
        /// Shows the text in a small window under the anchor; a touch outside closes it.
        /// </summary>
        public static void Show(Context context, View anchor, string text)
        {
            var textView = new TextView(context) { Text = text };
            var popupWindow = new PopupWindow(textView, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, true)
            {
                OutsideTouchable = true
            };
            popupWindow.ShowAsDropDown(anchor);
        }
    }
}
