// Stand-in for Mono.Android's Android.Content.ClipboardManager and ClipData: the clipboard's
// text is ActivityThread.ClipboardText.
using Android.App;

namespace Android.Content
{
    public class ClipboardManager : Java.Lang.Object
    {
        public ClipData PrimaryClip
        {
            get => ActivityThread.ClipboardText == null ? null : ClipData.NewPlainText("", ActivityThread.ClipboardText);
            set => ActivityThread.ClipboardText = value?.Text;
        }

        public bool HasPrimaryClip => ActivityThread.ClipboardText != null;

        public string Text
        {
            get => ActivityThread.ClipboardText;
            set => ActivityThread.ClipboardText = value;
        }
    }

    public class ClipData : Java.Lang.Object
    {
        ClipData(string label, string text)
        {
            Label = label;
            Text = text;
        }

        public string Label { get; }

        internal string Text { get; }

        public int ItemCount => 1;

        public Item GetItemAt(int index)
        {
            return new Item(Text);
        }

        public static ClipData NewPlainText(string label, string text)
        {
            return new ClipData(label, text);
        }

        public class Item : Java.Lang.Object
        {
            public Item(string text)
            {
                Text = text;
            }

            public string Text { get; }
        }
    }
}
