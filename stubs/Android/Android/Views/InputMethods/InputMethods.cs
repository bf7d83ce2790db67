// Stand-in for Mono.Android's Android.Views.InputMethods: the soft keyboard (there is none here)
// and the IME action codes an EditText reports.
using Android.OS;

namespace Android.Views.InputMethods
{
    public class InputMethodManager : Java.Lang.Object
    {
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            return true;
        }
    }

    public enum HideSoftInputFlags
    {
        None = 0,
    }

    public enum ImeAction
    {
        Search = 3,
        Done = 6,
    }
}
