/*
 * Sets HTML-formatted text on a TextView. From API 24 it uses the FromHtml overload that takes a
 * mode, with ModeLegacy, which parses the same way as the older single-argument overload used
 * below that level.
 */
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using static Android.Icu.Text.Transliterator;

namespace Trigger.Droid
{
    public static class HtmlTextView
    {

        public static void SetText(TextView textView, string text)
        {


            ISpanned htmlText;
            if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
            {
                htmlText = Html.FromHtml(text, FromHtmlOptions.ModeLegacy);
            }
            else
            {
                htmlText = Html.FromHtml(text);
            }
            textView.SetText(htmlText, TextView.BufferType.Spannable);
        }

    }


}
