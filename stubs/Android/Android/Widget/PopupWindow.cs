// Stand-in for Mono.Android's Android.Widget.PopupWindow: a floating view over the activity. It
// is kept like a dialog (in ActivityThread.Dialogs) while showing, so the host shows it and acts
// in it.
using Android.App;
using Android.Views;

namespace Android.Widget
{
    public class PopupWindow : Java.Lang.Object
    {
        Dialog window;
        View contentView;

        public PopupWindow(View contentView, int width, int height, bool focusable)
        {
            ContentView = contentView;
            Width = width;
            Height = height;
            Focusable = focusable;
        }

        public View ContentView
        {
            get => contentView;
            set => contentView = value;
        }

        public int Width { get; set; }

        public int Height { get; set; }

        public bool Focusable { get; set; }

        public bool OutsideTouchable { get; set; }

        public bool IsShowing => window != null && window.IsShowing;

        public void ShowAsDropDown(View anchor)
        {
            Show(anchor);
        }

        void Show(View anchor)
        {
            if (IsShowing || contentView == null)
                return;
            window = new Dialog(anchor.Context);
            window.SetContentView(contentView);
            window.DismissEvent += (s, e) => (contentView.Parent as ViewGroup)?.RemoveView(contentView);
            window.Show();
        }

        public void Dismiss()
        {
            window?.Dismiss();
        }
    }
}
