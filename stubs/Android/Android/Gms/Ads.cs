// Stand-in for Xamarin.GooglePlayServices.Ads' AdView: an ad banner; no ads are fetched or shown.
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Gms.Ads
{
    public class AdView : ViewGroup
    {
        public AdView(Context context)
            : base(context)
        {
        }

        public AdView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public string AdUnitId { get; set; }

        public void Resume()
        {
        }

        public void Pause()
        {
        }

        public void Destroy()
        {
        }
    }
}
