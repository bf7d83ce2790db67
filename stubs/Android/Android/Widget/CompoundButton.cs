// Stand-in for Mono.Android's Android.Widget.CompoundButton and its kinds (CheckBox, Switch,
// RadioButton) and RadioGroup: a checked state that a click toggles and that
// raises CheckedChange when it changes.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class CompoundButton : Button
    {
        bool isChecked;
        IOnCheckedChangeListener listener;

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
                listener?.OnCheckedChanged(this, value);
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
                (Parent as RadioGroup)?.OnChildChecked(this, value);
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

        public interface IOnCheckedChangeListener : IJavaObject
        {
            void OnCheckedChanged(CompoundButton buttonView, bool isChecked);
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

    public class RadioGroup : LinearLayout
    {
        bool updating;

        public RadioGroup(Context context)
            : base(context)
        {
        }

        public int CheckedRadioButtonId { get; private set; } = NoId;

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        internal void OnChildChecked(CompoundButton button, bool isChecked)
        {
            if (updating || !isChecked)
                return;
            updating = true;
            foreach (View child in Children)
            {
                if (child is RadioButton r && r != button)
                    r.Checked = false;
            }
            updating = false;
            SetChecked(button.Id);
        }

        void SetChecked(int id)
        {
            if (CheckedRadioButtonId == id)
                return;
            CheckedRadioButtonId = id;
            CheckedChange?.Invoke(this, new CheckedChangeEventArgs(id));
        }

        public new class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(int checkedId)
            {
                CheckedId = checkedId;
            }

            public int CheckedId { get; }
        }
    }
}
