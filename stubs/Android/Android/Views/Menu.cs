// Stand-in for Mono.Android's Android.Views.IMenuItem: an item of an options menu.
using Android.Runtime;
using Java.Lang;

namespace Android.Views
{
    public interface IMenuItem : IJavaObject
    {
        ICharSequence TitleFormatted { get; }
    }
}
