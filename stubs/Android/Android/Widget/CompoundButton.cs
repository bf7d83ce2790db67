// Stand-in for Mono.Android's Android.Widget.CompoundButton and its kinds (CheckBox, Switch,
// RadioButton): a checked state that a click toggles and that raises CheckedChange when it
// changes.
using System;
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public class CompoundButton : Button
    {
        bool isChecked;

        public CompoundButton(Context context)
            : base(context)
        {
            Clickable = true;
        }

        public CompoundButton(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Clickable = true;
        }

        public virtual bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value)
                    return;
                isChecked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public virtual void Toggle()
        {
            Checked = !Checked;
        }

        /// <summary>
        /// A click toggles the state first, then the click listener runs.
        /// </summary>
        public override bool PerformClick()
        {
            Toggle();
            base.PerformClick();
            // This always returns true here, while Android returns whether a click listener
            // handled the click.
            return true;
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked)
            {
                IsChecked = isChecked;
            }

            public bool IsChecked { get; }
        }

        internal override void ApplyAttributes(XmlAttributeSet attrs)
        {
            base.ApplyAttributes(attrs);
            if (attrs.Get("checked") == "true")
                isChecked = true;
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context)
            : base(context)
        {
        }

        public CheckBox(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
    }

    public class Switch : CompoundButton
    {
        public Switch(Context context)
            : base(context)
        {
        }

        public Switch(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context)
            : base(context)
        {
        }

        public RadioButton(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>
        /// A checked radio button stays checked when clicked again.
        /// </summary>
        public override void Toggle()
        {
            if (!Checked)
                Checked = true;
        }
    }
}
