// Stand-in for Xamarin.GooglePlayServices.Ads' AdView: an ad banner; no ads are fetched or shown.
using Android.Content;
using Android.Views;

namespace Android.Gms.Ads
{
    public class AdView : ViewGroup
    {
        public AdView(Context context)
            : base(context)
        {
        }

        public void Resume()
        {
        }
    }
}
