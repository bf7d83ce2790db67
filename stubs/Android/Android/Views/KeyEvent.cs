// Stand-in for Mono.Android's Android.Views.KeyEvent: a key press (the keyboard's action key).
namespace Android.Views
{
    public class KeyEvent : Java.Lang.Object
    {
    }
}
