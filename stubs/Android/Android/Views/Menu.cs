// Stand-in for Mono.Android's Android.Views.IMenu / IMenuItem: an options menu and its items.
using Android.Runtime;
using Java.Lang;

namespace Android.Views
{
    public interface IMenu : IJavaObject
    {
        IMenuItem Add(string title);

        IMenuItem FindItem(int id);

        int Size();
    }

    public interface IMenuItem : IJavaObject
    {
        int ItemId { get; }

        ICharSequence TitleFormatted { get; }

        bool IsVisible { get; }

        IMenuItem SetVisible(bool visible);
    }
}
