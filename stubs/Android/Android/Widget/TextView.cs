// Stand-in for Mono.Android's Android.Widget.TextView: keeps its text and hint and raises the
// text watcher events (TextChanged, AfterTextChanged) whenever the text is
// set, by the app or by the host typing; colours, fonts and sizes only draw.
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Java.Lang;

namespace Android.Widget
{
    public class TextView : View
    {
        ICharSequence text = new SpannableStringBuilder("");
        IInputFilter[] filters = new IInputFilter[0];

        public TextView(Context context)
            : base(context)
        {
        }

        public TextView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public string Text
        {
            get => text.ToString();
            set => SetText(new SpannableString(value ?? ""));
        }

        public ICharSequence TextFormatted
        {
            get => text;
            set => SetText(value ?? new SpannableString(""));
        }

        public string Hint { get; set; }

        /// <summary>
        /// Unlike Android, where the layout is null until the view has been laid out, this always
        /// returns a new Layout built from the current text.
        /// </summary>
        public Layout Layout => new Layout(Text);

        public InputTypes InputType { get; set; }

        public ImeAction ImeOptions { get; set; }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        public event EventHandler<EditorActionEventArgs> EditorAction;

        public void SetText(int resid)
        {
            Text = Context.GetString(resid);
        }

        /// <summary>
        /// The buffer type is ignored here, whereas Android uses it to choose the kind of buffer
        /// that holds the text.
        /// </summary>
        public void SetText(ICharSequence text, BufferType type)
        {
            TextFormatted = text;
        }

        /// <summary>
        /// Replaces the text: input filters apply (as on Android), then the text events are raised.
        /// </summary>
        void SetText(ICharSequence value)
        {
            foreach (IInputFilter filter in filters)
            {
                ICharSequence filtered = filter.FilterFormatted(value, 0, value.Length(), new SpannableString(""), 0, 0);
                if (filtered != null)
                    value = filtered;
            }
            string after = value.ToString();
            text = this is EditText ? new SpannableStringBuilder(after) : value;
            // The event args carry no start or count values here, unlike Android, which reports
            // where the text changed and by how much.
            TextChanged?.Invoke(this, new TextChangedEventArgs());
            var editable = text as IEditable ?? new SpannableStringBuilder(after);
            AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(editable));
        }

        public void SetHint(int resid)
        {
            Hint = Context.GetString(resid);
        }

        public void SetFilters(IInputFilter[] filters)
        {
            // A null array clears the filters in this stub, unlike Android, which throws an
            // IllegalArgumentException.
            this.filters = filters ?? new IInputFilter[0];
        }

        /// <summary>
        /// The keyboard's action key (Done, Search ...) in this field; true if a handler took it.
        /// </summary>
        public bool OnEditorAction(ImeAction actionCode)
        {
            // Unlike Android, no default action (moving focus on Next, closing the keyboard on
            // Done) runs here when no handler takes the key.
            if (EditorAction == null)
                return false;
            var e = new EditorActionEventArgs(true, actionCode);
            EditorAction(this, e);
            return e.Handled;
        }

        // Drawing only.
        public void SetTextColor(Color color) { }
        public void SetTextAppearance(int resId) { }
        public void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom) { }
        public void SetRawInputType(InputTypes type) { InputType = type; }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, ImeAction actionId)
            {
                Handled = handled;
                ActionId = actionId;
            }

            public bool Handled { get; set; }

            public ImeAction ActionId { get; }
        }

        public sealed class BufferType : Java.Lang.Object
        {
            BufferType()
            {
            }

            public static BufferType Spannable { get; } = new BufferType();
        }

        internal override void ApplyAttributes(XmlAttributeSet attrs)
        {
            base.ApplyAttributes(attrs);
            string value = attrs.Get("text");
            if (value != null)
                text = this is EditText ? new SpannableStringBuilder(ResourceTable.ResolveText(value)) : new SpannableString(ResourceTable.ResolveText(value));
            value = attrs.Get("hint");
            if (value != null)
                Hint = ResourceTable.ResolveText(value);
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context)
            : base(context)
        {
            Clickable = true;
        }

        public EditText(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Clickable = true;
        }

        public int SelectionStart { get; private set; }

        public int SelectionEnd { get; private set; }

        public void SetSelection(int index)
        {
            SetSelection(index, index);
        }

        public void SetSelection(int start, int stop)
        {
            // Android throws Java.Lang.IndexOutOfBoundsException here, not
            // System.IndexOutOfRangeException.
            if (start < 0 || stop > Text.Length)
                throw new IndexOutOfRangeException("setSelection(" + start + ", " + stop + ") out of bounds for length " + Text.Length);
            SelectionStart = start;
            SelectionEnd = stop;
        }
    }

    public class AutoCompleteTextView : EditText
    {
        public AutoCompleteTextView(Context context)
            : base(context)
        {
        }
    }

    public class Button : TextView
    {
        public Button(Context context)
            : base(context)
        {
        }

        public Button(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
    }
}
