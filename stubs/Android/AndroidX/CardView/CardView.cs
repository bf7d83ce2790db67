// Stand-in for Xamarin.AndroidX.CardView: a plain frame (corners and elevation only draw).
using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace AndroidX.CardView.Widget
{
    public class CardView : FrameLayout
    {
        public CardView(Context context)
            : base(context)
        {
        }

        public CardView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
    }
}
